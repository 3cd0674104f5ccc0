/*
 * Cooks a piece of pan food side by side and shows the result through a shader. Start builds a
 * food material that blends uncooked and cooked textures through a decal map. A second material
 * renders that map in real time, and its _DM0 to _DM5 floats flag each cooked side. onCook adds
 * time to the active side, marks that side cooked once the requirement is met, and slides the body
 * toward the pendulum point.
 */
using UnityEngine;

public class PanFoodController : MonoBehaviour {
	public Texture texUncookedRef;
	public Texture texCookedRef;
	public Texture texDecalMap;
	public Material mainMatRef;
	public Material dmapMatRef;
	public CustomRenderTexture texRef;

    private Material mainMat;
	private Material dmapMat;
	private CustomRenderTexture dmapTex;

	public Transform panTran;
	
	public Texture2D[] dmaps;
	
	private float[] cookTime;
	private bool[] cookedSides;
	public int activeSide;
    public float cookTimeRequirement;
	public int decalCount = 6;
	public float decalStride = 0.1666667f;
	
	public int dmap_width = 1024;
	public int dmap_height = 1024;
	public int numSides = 6;
	
	
	
	public Rigidbody body;
	public bool canBounce;
	
	void Start() {
		Renderer renderer = GetComponent<Renderer>();
		
		mainMat = new Material(Shader.Find("Custom/FoodShader"));
		mainMat.EnableKeyword("_MainTex");
		mainMat.EnableKeyword("_DecalTex");
		mainMat.EnableKeyword("_DecalMap");
		renderer.material = mainMat;
		renderer.material.SetTexture("_MainTex", texUncookedRef);
		renderer.material.SetTexture("_DecalTex", texCookedRef);
		
		
		dmapMat = new Material(Shader.Find("Custom/panfood_dmap_shader"));
		dmapMat.EnableKeyword("_DMap");
		dmapMat.EnableKeyword("_COUNT");
	    dmapMat.EnableKeyword("_STRIDE");
		dmapMat.EnableKeyword("_DM0");
		dmapMat.EnableKeyword("_DM1");
		dmapMat.EnableKeyword("_DM2");
		dmapMat.EnableKeyword("_DM3");
		dmapMat.EnableKeyword("_DM4");
		dmapMat.EnableKeyword("_DM5");
		
		dmapMat.SetTexture("_DMap", texDecalMap);
		dmapMat.SetInt("_COUNT", decalCount);
		dmapMat.SetFloat("_STRIDE", decalStride);
		
		dmapTex = new CustomRenderTexture(256, 256);
		dmapTex.material = dmapMat;
		dmapTex.initializationColor = Color.black;
		dmapTex.initializationSource = CustomRenderTextureInitializationSource.TextureAndColor;
		dmapTex.initializationMode = CustomRenderTextureUpdateMode.OnLoad;
		dmapTex.updateMode = CustomRenderTextureUpdateMode.Realtime;
		
		
		renderer.material.SetTexture("_DecalMap", dmapTex);
		
		// Start sets the requirement to 5 seconds, replacing any inspector value. cookTime and
		// cookedSides each hold six entries, one per side index from 0 to 5.
		cookTimeRequirement = 5f;
		cookTime = new float[6];
		cookedSides = new bool[6];
		
		activeSide = 0;
		
		body = GetComponent<Rigidbody>();
		canBounce = false;

        // These calls use dmapMat, dmapTex and cookedSides, so they must stay after all three are
        // created above.
        setSide(0, false);
		setSide(1, false);
		setSide(2, false);
		setSide(3, false);
		setSide(4, false);
		setSide(5, false);
	}

    // Update is called once per frame
    void Update() {
    }
	
	public void setActiveSide(int set) {
		activeSide = set;
	}
	
	void setSide(int side, bool cooked) {
		Debug.Log((cooked ? "cooked " : "uncooked ") + side);

		// For example, cooking side 3 sets _DM3 to 1; the render texture is then updated so the
		// decal map shows the change.
		dmapMat.SetFloat("_DM"+side, cooked ? 1f : 0f);
		dmapTex.Update();
		mainMat.SetTexture("_DecalMap", dmapTex);
		cookedSides[side] = cooked;
	}
	
	public int getCookedSides() {
		int cooked = 0;
		for (int i = 0; i < numSides; i++) {
			if (cookedSides[i]) {
				cooked++;
			}
		}
		return cooked;
	}
	
	public float getCookedPct() {
		if (numSides == 0) return 0;
		float pct = 0;
		for (int i = 0; i < numSides; i++) {
			if (cookedSides[i]) {
				pct++;
			}
		}
		// Example: three of six sides cooked gives 0.5.
		return pct / numSides;
	}
	
	public void onCook(Vector3 pendulum) {	
		// Each call adds one frame's deltaTime to the active side. Once the total reaches the
		// requirement, the side is set cooked again on every later call.
		cookTime[activeSide] += Time.deltaTime;
		if (cookTime[activeSide] >= cookTimeRequirement) {
			setSide(activeSide, true);
		}
				
		Vector3 target = pendulum;
		// Y stays at the body's own height, so only X and Z follow the pendulum point.
		target.y = body.position.y;
		body.MovePosition(Vector3.Slerp(body.position, target, Time.deltaTime * 8));
	}

}
