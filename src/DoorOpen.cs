/*
 * Advances a state on left clicks: from 0, a click whose camera ray hits any collider sets 1.
 */
using UnityEngine;

public class DoorOpen : MonoBehaviour
{
    public GameObject door;
    public float speed;
    private int activeState = 0;
    RaycastHit hit;
    

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            bool isHit = Physics.Raycast(ray, out hit);

            if(activeState == 0)
            {
                if (isHit)
                {
                    activeState = 1;
                }
            }
            else if(activeState == 1)
            {
                // The next click sets 2, hit or not, and 2 then never changes.
                activeState = 2;
            }

           

            
        }
        
    }
}
