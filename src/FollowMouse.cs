using UnityEngine;

public class FollowMouse : MonoBehaviour
{
    public Transform gameObjectTransform;
    public int distance;

    // Update is called once per frame
    void Update()
    {
        // Puts the object distance world units from the camera, along the ray through the cursor.
        gameObjectTransform.position = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(distance);
    }
}
