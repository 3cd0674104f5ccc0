using UnityEngine;

public class ScoreCollector : MonoBehaviour
{

    public int vegetableScore = 0;
    public int meatScore = 0;

    public static int totalScore;
   

    void OnTriggerEnter(Collider other)
    {
        // A vegetable scores 1. Pan food scores 2 per cooked side, so 3 sides give 6.
        if(other.gameObject.tag == "Cuttable")
        {
            vegetableScore = vegetableScore + 1;
            Debug.Log("veg" + vegetableScore);

        }
        else if (other.gameObject.tag == "CuttableCylinder")
        {
            vegetableScore = vegetableScore + 1;

        }
        else if (other.gameObject.tag == "PanFood")
        {

            PanFoodController pfc = other.gameObject.GetComponent<PanFoodController>();
            meatScore = meatScore + (pfc.getCookedSides() * 2);

        }

        // Anything draggable entering is released and plated, scored or not. A child piece uses the
        // drag component on its parent.
        if (other.gameObject.GetComponent<DragObjectWithMouse>() != null)
        {
            other.gameObject.GetComponent<DragObjectWithMouse>().release();
            other.gameObject.GetComponent<DragObjectWithMouse>().Plate();
           

        }
        else if (other.gameObject.GetComponentInParent<DragObjectWithMouse>() != null)
        {
            other.gameObject.GetComponentInParent<DragObjectWithMouse>().release();
            other.gameObject.GetComponentInParent<DragObjectWithMouse>().Plate();
        }



        // This overwrites the static total from this collector's own counts rather than adding to
        // it.
        totalScore = meatScore + vegetableScore;
        Debug.Log("totalScore" + totalScore);

    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
