using UnityEngine;

/// <summary>
/// Held objects become children of grabber and ease toward their grab position; plated ones can no
/// longer be picked up.
/// </summary>
public class DragObjectWithMouse : MonoBehaviour
{
    public Transform grabber;
    bool isHeld;
	bool plated;
	Transform tparent;
	Vector3 grabPos;
	Rigidbody body;

    // Start is called before the first frame update
    void Start()
    {
		tparent = this.transform.parent;
		// Cached in Start, so Update and OnMouseDown need a Rigidbody on this object before Start.
		body = gameObject.GetComponent<Rigidbody>();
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

		// update pos if held and unplated.
		if (isHeld && !plated) {
			// stablize while held
			body.velocity = Vector3.zero;
			body.angularVelocity = Vector3.zero;
			
			//Set object to grab pos
			transform.localPosition = Vector3.Lerp(transform.localPosition, grabPos, Time.deltaTime * 4);
			
			//Release
			if (Input.GetMouseButtonUp(0)) {
				isHeld = false;
				body.useGravity = true;
				transform.SetParent(tparent);
				
			}
		}
		
		
    }

    private void OnMouseDown()
    {		
		if (!isHeld && !plated) {
			isHeld = true;
			body.velocity = Vector3.zero;
			body.angularVelocity = Vector3.zero;
			body.useGravity = false;
			
			this.transform.SetParent(grabber);
			// Read after parenting, so grabPos is in grabber's local space.
			grabPos = transform.localPosition;
		}
		
    }

	public void release() {
		isHeld = false;
		body.useGravity = true;
		transform.SetParent(tparent);
	}

	public void Plate() {
		plated = true;
	}
}
