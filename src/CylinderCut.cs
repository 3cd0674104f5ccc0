/*
 * Splits a cylinder tagged CuttableCylinder in two along world X, treating localScale.y as its
 * length. Cut works like the cube cut: it rejects misses and short pieces, destroys the victim and
 * plays a chop through CuttingManager.cm. It then builds two cylinder primitives that keep the
 * victim's Z rotation, material, grabber and tag.
 */
using UnityEngine;

public class CylinderCut : MonoBehaviour
{
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "CuttableCylinder")
        {
            Cut(collision.transform, transform.position);
        }
    }

    public static bool Cut(Transform victim, Vector3 _pos)
    {
        Vector3 pCut = new Vector3(_pos.x, victim.position.y, victim.position.z);
        Vector3 prevScale = victim.localScale;

        float distFCtoO = Vector3.Distance(victim.position, pCut);

        // Length is localScale.y here, so a piece shorter than a tenth of the original cylinder's
        // localScale.y cannot be cut.
        if (distFCtoO >= prevScale.y/2 || prevScale.y < CuttingManager.cm.GetCylinderVeggieSize() / 10)
        {
            return false;
        }

        Vector3 left = victim.position - Vector3.right * prevScale.y/2;
        Vector3 right = victim.position + Vector3.right * prevScale.y/2;

        // Only the Z angle is carried over. Slices are rebuilt with X and Y rotation at zero,
        // which matches the frozen X and Y rotation on their rigidbodies.
        float rotZ = victim.transform.eulerAngles.z;

        Material mat = victim.GetComponent<MeshRenderer>().material;

        Transform grab = victim.gameObject.GetComponent<DragObjectWithMouse>().grabber;

        Destroy(victim.gameObject);

        CuttingManager.cm.ChopSoundChoice();

        GameObject sliceRight = GameObject.CreatePrimitive(PrimitiveType.Cylinder);
        // Slices are placed at the victim's ends, not midway to the cut. Example: a victim at x 0
        // with length 2 and a cutter at x 0.3 give a right slice at x 1 with length 0.7 and a left
        // slice at x -1 with length 1.3.
        sliceRight.transform.position = right;
        sliceRight.transform.eulerAngles = new Vector3(0, 0, rotZ);
        float newRScale = Vector3.Distance(pCut, right);
        sliceRight.transform.localScale = new Vector3(prevScale.x, newRScale, prevScale.z);

        // Colliders
        sliceRight.GetComponent<CapsuleCollider>().enabled = false;
        // The primitive's capsule collider is switched off and a box collider takes its place.
        sliceRight.AddComponent<BoxCollider>();
        
        //Adding Rigidbody
        sliceRight.AddComponent<Rigidbody>().mass = 100;
        sliceRight.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;

        //Drag Object Script Controller reference to the grabber
        sliceRight.AddComponent<DragObjectWithMouse>();
        sliceRight.GetComponent<DragObjectWithMouse>().grabber = grab;
        sliceRight.tag = "CuttableCylinder";
        sliceRight.GetComponent<MeshRenderer>().material = mat;

        // A slice shorter than a fiftieth of the original length is removed at once.
        if (sliceRight.transform.localScale.y < CuttingManager.cm.GetCylinderVeggieSize()/50)
        {
            Destroy(sliceRight.gameObject);
        }

        GameObject sliceLeft = GameObject.CreatePrimitive(PrimitiveType.Cylinder);
        sliceLeft.transform.position = left;
        sliceLeft.transform.eulerAngles = new Vector3(0, 0, rotZ);
        float newLScale = Vector3.Distance(pCut, left);
        sliceLeft.transform.localScale = new Vector3(prevScale.x, newLScale, prevScale.z);

        // Colliders
        sliceLeft.GetComponent<CapsuleCollider>().enabled = false;
        sliceLeft.AddComponent<BoxCollider>();

        //Adding Rigidbody
        sliceLeft.AddComponent<Rigidbody>().mass = 100;
        sliceLeft.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;

        //Drag Object script controller reference to the grabber
        sliceLeft.AddComponent<DragObjectWithMouse>();
        sliceLeft.GetComponent<DragObjectWithMouse>().grabber = grab;
        sliceLeft.tag = "CuttableCylinder";
        sliceLeft.GetComponent<MeshRenderer>().material = mat;

        if (sliceLeft.transform.localScale.y < CuttingManager.cm.GetCylinderVeggieSize()/50)
        {
            Destroy(sliceLeft.gameObject);
        }

        return true;
    }
}
