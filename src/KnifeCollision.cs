using UnityEngine;

public class KnifeCollision : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Both cutters are called with this object's position; only X of it decides the cut.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Cuttable")
        {
            CubeCut.Cut(collision.transform, transform.position);
        }

        // Not else-if, but one object has only one tag, so at most one cut runs.
        if (collision.gameObject.tag == "CuttableCylinder")
        {
            CylinderCut.Cut(collision.transform, transform.position);
        }
    }
}
