/*
 * Splits a cube tagged Cuttable into two cube slices at the world X of whatever touches it.
 * OnCollisionEnter passes its own position to the static Cut. Cut rejects cuts that miss the cube
 * or that hit a piece already too narrow. Otherwise it destroys the victim and plays a chop
 * through CuttingManager.cm. It then builds both slices with the victim's material, grabber and
 * tag, so each slice can be cut again.
 */
using UnityEngine;

public class CubeCut : MonoBehaviour
{
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Cuttable") {
            Cut(collision.transform, transform.position);
        }
    }

	// Start is called before the first frame update
	void Start()
    {
        
    }

    /// <summary>
    /// Returns false without changing anything when the cut misses the cube or the cube is narrower
    /// than a tenth of the original cube width; otherwise returns true.
    /// </summary>
    public static bool Cut(Transform victim, Vector3 _pos) {
		// Only the cutter's X counts; the cut point keeps the victim's Y and Z, so the distance
		// below is the X offset alone.
		Vector3 pCut = new Vector3(_pos.x, victim.position.y, victim.position.z);
        Vector3 prevScale = victim.localScale;

        float distFCtoO = Vector3.Distance(victim.position, pCut);
        if(distFCtoO >= prevScale.x/2.0f || prevScale.x < CuttingManager.cm.GetCubeVeggieSize()/10.0f) {
            return false;
        }

        // The ends lie along world X. Example: a victim at x 0 with width 2 and a cutter at x 0.5
        // give left -1 and right 1. That yields a right slice centred at 0.75 with width 0.5 and a
        // left slice centred at -0.25 with width 1.5.
        Vector3 left = victim.position - Vector3.right * prevScale.x/2.0f;
        Vector3 right = victim.position + Vector3.right * prevScale.x/2.0f;

        Material mat = victim.GetComponent<MeshRenderer>().material;
        Transform grab = victim.gameObject.GetComponent<DragObjectWithMouse>().grabber;
        Destroy(victim.gameObject);
        CuttingManager.cm.ChopSoundChoice();

        GameObject sliceRight = GameObject.CreatePrimitive(PrimitiveType.Cube);
        sliceRight.transform.position = (right + pCut) / 2.0f;
        float newRScale = Vector3.Distance(pCut, right);
        sliceRight.transform.localScale = new Vector3(newRScale, prevScale.y, prevScale.z);
        sliceRight.AddComponent<Rigidbody>().mass = 100;
        sliceRight.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
            
        sliceRight.AddComponent<DragObjectWithMouse>();
        sliceRight.GetComponent<DragObjectWithMouse>().grabber = grab;
        sliceRight.tag = "Cuttable";
        sliceRight.GetComponent<MeshRenderer>().material = mat;

        // A slice thinner than a hundredth of the original cube width is removed at once.
        if(sliceRight.transform.localScale.x < CuttingManager.cm.GetCubeVeggieSize()/100) {
            Destroy(sliceRight.gameObject);
        }

        GameObject sliceLeft = GameObject.CreatePrimitive(PrimitiveType.Cube);
        sliceLeft.transform.position = (left + pCut) / 2.0f;
        float newLScale = Vector3.Distance(pCut, left);
        sliceLeft.transform.localScale = new Vector3(newLScale, prevScale.y, prevScale.z);
        sliceLeft.AddComponent<Rigidbody>().mass = 100;
        sliceLeft.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
        
        sliceLeft.AddComponent<DragObjectWithMouse>();
        sliceLeft.GetComponent<DragObjectWithMouse>().grabber = grab;
        sliceLeft.tag = "Cuttable";
        sliceLeft.GetComponent<MeshRenderer>().material = mat;

        if(sliceLeft.transform.localScale.x < CuttingManager.cm.GetCubeVeggieSize()/100) {
            Destroy(sliceLeft.gameObject);
        }

        return true;
    }
}
