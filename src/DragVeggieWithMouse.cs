using UnityEngine;

/// <summary>
/// Drags the object freely in all three axes; unlike the knife drag, Z is not held.
/// </summary>
public class DragVeggieWithMouse : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        //To handle the mouse becoming un-pressed
        if (!Input.GetMouseButtonDown(0) && Input.GetMouseButtonUp(0))
        {
            //Makes the rigidbody react to physics again
            if (gameObject.GetComponent<Rigidbody>()!= null)
            {
                gameObject.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
    }

    /// <summary>
    /// Kinematic while dragging so gravity and collisions do not fight the mouse; Update turns
    /// physics back on when released.
    /// </summary>
    private void OnMouseDrag()
    {
        //Set the rigidbody(if one is there) to be kinematic (not react to physics) so we can drag it around
        if (gameObject.GetComponent<Rigidbody>() != null)
        {
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }

        // The object's screen depth is reused so it stays the same distance from the camera.
        float distance_to_screen = Camera.main.WorldToScreenPoint(gameObject.transform.position).z;

        //The mouse input position needs to be converted to world space so the value depends on the distance from the camera.
        Vector3 pos_move = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance_to_screen));
    
        transform.position = pos_move;
    }
}
