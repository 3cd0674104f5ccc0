using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a single shared instance in cm; the cut scripts reach sounds and original sizes through
/// it.
/// </summary>
public class CuttingManager : MonoBehaviour
{
	// Programmer Reference to this Script
    public static CuttingManager cm;

	// Reference to the in game cube Veggie object
	public GameObject cubeVeggie;
	// Reference to the in game cylinder Veggie object
	public GameObject cylinderVeggie;

	// Score variables for the Cube Veggies
	public int scoreCubeVeggie;
	// Score variables for the Cylinder Veggies
	public int scoreCylinderVeggie;
	
	// Reference to cube score text
	public Text UIScoreCubeVeggie;
	// Reference to cylinder score text
	public Text UIScoreCylinderVeggie;

	// A hold for the original Veggie length and width
	private float cubeVeggieSize;
	private float cylinderVeggieSize;

	// Sound variables
	public AudioClip chop2;
	public AudioClip chop3;
	public AudioClip chopBlock;
	AudioSource _audio;
	public AudioClip knifeSFX;

    void Awake()
    {
        // The first instance to wake keeps cm; later instances do not replace it.
        if (cm == null)
            cm = GetComponent<CuttingManager>();

		// Some error checks
		if (cubeVeggie == null) {
			Debug.LogError("Error, cubeVeggie GameObject missing on CuttingManager.");
		}

		if (cylinderVeggie == null)  {
			Debug.LogError("Error, cylinderVeggie GameObject missing on CuttingManager.");
		}

		_audio = GetComponent<AudioSource>();
			
		if (_audio == null)
		{
			Debug.LogWarning("AudioSource component missing from this gameobject. Adding one.");
			// Added at runtime so playSound always has a source to play through.
			_audio = gameObject.AddComponent<AudioSource>();
		}
    }

    // Start is called before the first frame update
    void Start()
    {
		// Sizes are read in Start, so the cut checks compare against zero until Start has run. The
		// cylinder uses Y because its length is along its local Y.
		cubeVeggieSize = cubeVeggie.gameObject.transform.localScale.x;
		cylinderVeggieSize = cylinderVeggie.gameObject.transform.localScale.y;
		setupDefaults();
    }

    // Update is called once per frame
    void Update()
    {
		refreshGUI();
    }

	/// <summary>
	/// Logs missing labels first, but refreshGUI still dereferences both texts.
	/// </summary>
	void setupDefaults() {
		if (UIScoreCubeVeggie == null)
			Debug.LogError("Need to set UIScoreCubeVeggie on CuttingManager");
			
		if (UIScoreCylinderVeggie == null)
			Debug.LogError("Need to set UIScoreCylinderVeggie on CuttingManager");
			
		refreshGUI();
	}
	
	void refreshGUI() {
		UIScoreCubeVeggie.text = "Cube Slices Taken: " + scoreCubeVeggie.ToString();
		UIScoreCylinderVeggie.text = "Cylinder Slices Taken: " + scoreCylinderVeggie.ToString();
    }

	void ChangeScoreUI() {
		scoreCubeVeggie = GetScoreCubeVeggie();
		scoreCylinderVeggie = GetScoreCylinderVeggie();
	}

	// Access method of the cubeVeggieSize returns the cube veggie size
	public float GetCubeVeggieSize() {
		return cubeVeggieSize;
	}
	
	// Access method of the cylinderVeggieSize returns the cylinder veggie size
	public float GetCylinderVeggieSize() {
		return cylinderVeggieSize;
	}
	
	// Get method for the cube Veggie score
	public int GetScoreCubeVeggie() {
		return scoreCubeVeggie;
	}

	// Adds to the cube Veggie score
	public void AddScoreCubeVeggie(int addScore) {
		scoreCubeVeggie += addScore;
	}

	// Get method for the cylinder Veggie score
	public int GetScoreCylinderVeggie() {
		return scoreCylinderVeggie;
	}
	public void AddScoreCylinderVeggie(int addScore) {
		scoreCylinderVeggie += addScore;
	}

	public void ChopSoundChoice() {
		// The integer overload excludes the maximum, so this picks 1, 2 or 3 with equal chance.
		switch (Random.Range(1, 4))
		{
			case 1:
				playSound(chop2);
				break;
			case 2:
				playSound(chop3);
				break;
			case 3:
				playSound(chopBlock);
				break;
		}
	}

	private void playSound(AudioClip clip) 
    {
        _audio.PlayOneShot(clip);
    }

	public void PlayKnifeSound()
	{
		playSound(knifeSFX);
	}
}
