using UnityEngine;

/// <summary>
/// Pressing E swaps to a camera whose trigger the player is in, and back again.
/// </summary>
public class IntegrationController : MonoBehaviour
{
    private Camera init;

    private Camera target;

    private Camera switchedTo;

    // Start is called before the first frame update
    void Start()
    {
        init = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        // The swap happens only when the main camera is on and a target camera is set.
        if (Input.GetKeyDown(KeyCode.E) && target != null && init.enabled)
        {
            Debug.Log("Switched");
            init.enabled = false;
            target.enabled = true;
            switchedTo = target;
        }
        else if (Input.GetKeyDown(KeyCode.E) && !init.enabled)
        {
            Debug.Log("Switched Back");
            init.enabled = true;
            switchedTo.enabled = false;
        }
    }

    // To detect collision with a trigger, look in OnTriggerEnter(),
    // which is called when a collider "enters" a trigger.
    // In OnTriggerEnter, the argument is "other", the other collider
    // that has entered into contact with this object's collider.
    void OnTriggerEnter(Collider other)
    {
        // Any trigger without a Camera sets target to null.
        target = other.gameObject.GetComponent<Camera>();
    }

    void OnTriggerExit(Collider other)
    {
        // Leaving any trigger clears the target, even if another trigger is still overlapped.
        target = null;
    }
}
