using UnityEngine;

/// <summary>
/// Logs once every frame and does nothing else.
/// </summary>
public class FridgeDoorController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("update");
    }
}
