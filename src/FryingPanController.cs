/*
 * Drives a mouse-controlled frying pan. While it is active, mouse movement tilts it within clamped
 * angles, right-click bounces the collected food, and releasing left-click deactivates it and
 * empties its food list. Food that touches the active pan is collected, and every frame each
 * collected food is cooked against the latest point passed to onPendulumUpdate. The pan bobs
 * around its start position, and the sizzle volume shows whether it is active and holding food.
 */
using UnityEngine;
using System.Collections.Generic;

public class FryingPanController : MonoBehaviour {
	private Camera cam;
	public bool active = true;
	private float liftAmount;
	private Vector3 startPos;
	public Vector3 sag;
	public Vector3 sagDir;
	private List<PanFoodController> foods;
	private Vector3 pendulum;
	private AudioSource sizzle;

	// Use this for initialization
	void Start () {
		sizzle = GetComponent<AudioSource> ();
		cam = Camera.main;

		liftAmount = 0.0f;
		startPos = new Vector3 (transform.position.x,transform.position.y,transform.position.z);
		sag = Vector3.zero;
		sagDir = Vector3.zero;

		foods = new List<PanFoodController> ();
	}

	private float elapsed;
	// Update is called once per frame
	void Update () {
		elapsed += Time.deltaTime;
		float rotY = 0.0f;
		float rotX = 0.0f;
		float extraFloatSpeed = 4f;
		if (active) {
			rotY = Input.GetAxis ("Mouse X") * 6;
			rotX = Input.GetAxis ("Mouse Y") * 3;

			if (Input.GetButtonDown("Fire2")) {
				doBounce();
			}
		
			if (Input.GetButtonUp("Fire1")) {
				active = false;
				doReleaseItems();
			}

		} else {
			extraFloatSpeed = 0.0f;
			liftAmount = -0.2f;
		}

		transform.RotateAround (transform.position, transform.forward, rotY);
		transform.RotateAround (transform.position, transform.right, -rotX);

		// Sag the pan based on it's spin forces.
		Vector3 unitRight = new Vector3 (1, 0, 0);
		Vector3 unitForward = new Vector3 (0, 0, 1);
        
		// Holds the horizontal tilt of the pan's up vector. A level pan gives (0,0,0).
		sag = new Vector3(Vector3.Dot(transform.up, unitRight), 0, Vector3.Dot(transform.up, unitForward));
		sag.y = 0;
		sag.x = Mathf.Clamp(sag.x, -3.5f, 3.5f);
		sag.z = Mathf.Clamp(sag.z, -3.5f, 3.5f);

		float panAngleX = transform.eulerAngles.x;
		float panAngleZ = transform.eulerAngles.z;
		
		// Euler angles run 0–360, so values above 200 are treated as negative tilt. For example,
		// 250 becomes 326, which keeps X between about -34 and +30 degrees.
		if (panAngleX < 326 && panAngleX > 200) { panAngleX = 326; }
		if (panAngleX > 30 && panAngleX < 200) { panAngleX = 30; }
		
		if (panAngleZ < 324 && panAngleZ > 200) { panAngleZ = 324; }
		if (panAngleZ > 33 && panAngleZ < 200) { panAngleZ = 33; }

		if (active) {
			transform.eulerAngles = new Vector3 (panAngleX, 180, panAngleZ);
		} else {
			transform.eulerAngles = new Vector3 (0, 180, 0);
		}

		// Lift decays by 0.8 each frame, so a 0.15 bounce drops under 0.001 after about 23 frames.
		// While inactive it is set back to -0.2 every frame, so the pan stays lowered.
		if (Mathf.Abs (liftAmount) > 0.001f) {
			liftAmount *= 0.8f;
		} else {
			liftAmount = 0;
		}

		// When inactive, the speed is 0, so sin gives 0 and cos gives 1, which fixes the pan at a
		// z offset of -0.105.
		transform.position = new Vector3 (startPos.x + (Mathf.Sin (elapsed*extraFloatSpeed) * 0.0425f), startPos.y+liftAmount, startPos.z + (Mathf.Cos (elapsed*extraFloatSpeed) * -0.105f));

		int count = 0;	
		foreach (PanFoodController food in foods) {
			count++;
			food.onCook(pendulum);
		}

		if (!active) {
			sizzle.volume = 0.15f;
			return;
		}
			
		if (count > 0) {
			sizzle.volume = 0.8f;
		} else {
			sizzle.volume = 0.35f;
		}
	}


	public void onPendulumUpdate(Vector3 point) {
		pendulum = point;
	}

	void doReleaseItems() {
		foods.Clear ();
	}

	void doBounce() {
		// A new bounce is ignored while the previous lift is still decaying.
		if (Mathf.Abs (liftAmount) > 0.001f) {
			return;
		}
		liftAmount = 0.15f;

		foreach (PanFoodController food in foods) {
			food.canBounce = false;
			food.onCook(pendulum);
			food.body.AddForce(transform.up * 200);
		}
	}

	void OnMouseDown() {
		active = true;
	}



	void OnCollisionEnter(Collision col) {
		if (!active) {
			return;
		}

		string tag = col.gameObject.tag;

		switch(tag) {
		
		case "PanFood":
			PanFoodController foodController = col.gameObject.GetComponent<PanFoodController>();
            
			foodController.canBounce = true;
			// The duplicate check makes sure each food is cooked only once per frame.
			if (!foods.Contains(foodController)) {
				foods.Add(foodController);
			}

			break;



		}

	}

	void OnTriggerEnter(Collider col) {

		string tag = col.gameObject.tag;
		
		switch(tag) {
			
		case "PanFood_Collider":

			// The trigger collider must be a child of the food object that holds
			// PanFoodController.
			PanFoodController panFoodController = col.gameObject.transform.parent.gameObject.GetComponent<PanFoodController>();
			PanFoodColliderController panFoodColliderController = col.gameObject.GetComponent<PanFoodColliderController>();

			panFoodController.setActiveSide(panFoodColliderController.SideID);


			break;
			
		}

	}

}
