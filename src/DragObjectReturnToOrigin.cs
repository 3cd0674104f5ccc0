using UnityEngine;

/// <summary>
/// Drags the knife while the mouse is held and snaps it back to its start on release.
/// </summary>
public class DragObjectReturnToOrigin : MonoBehaviour
{
    Vector3 startPos;
    private bool knifePickUp;

    // Start is called before the first frame update
    void Start()
    {
        startPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        //To handle the mouse becoming un-pressed
        if (!Input.GetMouseButtonDown(0) && Input.GetMouseButtonUp(0))
        {
            //Makes the rigidbody react to physics again
            if (gameObject.GetComponent<Rigidbody>() != null)
            {
                gameObject.GetComponent<Rigidbody>().isKinematic = false;
            }
            // Go back to original position
            transform.position = startPos;

            // Reset the flag
            knifePickUp = false;
        }
    }

    private void OnMouseDrag()
    {
        //Set the rigidbody(if one is there) to be kinematic (not react to physics) so we can drag it around
        if (gameObject.GetComponent<Rigidbody>() != null)
        {
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }

        // Keeps the object's current screen depth so the mouse maps onto a plane through it.
        float distance_to_screen = Camera.main.WorldToScreenPoint(gameObject.transform.position).z;

        // Play knife pick up sound only the first time the object is dragged
        if (gameObject.transform.position != startPos && !knifePickUp)
        {
            CuttingManager.cm.PlayKnifeSound();
            knifePickUp = true;
        }

        //The mouse input position needs to be converted to world space so the value depends on the distance from the camera.
        Vector3 pos_move = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance_to_screen));

        //Freeze z
        pos_move.z = transform.position.z;

        transform.position = pos_move;
    }
}
