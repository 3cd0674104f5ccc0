using UnityEngine;
using UnityEngine.UI;

public class ScoreBox : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Cuttable") {
			CuttingManager.cm.AddScoreCubeVeggie (1);
		} else if (other.gameObject.tag == "CuttableCylinder") {
			CuttingManager.cm.AddScoreCylinderVeggie (1);
		}

        // Every object entering is destroyed, even one with neither tag, after scoring at most one
        // point.
        Destroy(other.gameObject);

	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    

}
