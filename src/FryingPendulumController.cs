/*
 * Casts a ray from this object along its down direction, tilted by a bubble offset, and reports
 * the hit point to the FryingPanController on its grandparent. Mouse motion moves the bubble only
 * while that controller is active. The pan's sag pulls the bubble back every frame.
 */
using UnityEngine;

public class FryingPendulumController : MonoBehaviour
{
	private Vector3 bubbleStart;
	private Vector3 bubble;
	private Vector3 sag;
	private FryingPanController fpc;
	
    // Start is called before the first frame update
    void Start()
    {
		bubble = Vector3.zero;
		bubbleStart = new Vector3(transform.parent.position.x, transform.parent.position.y - 2, transform.parent.position.z);
		fpc = transform.parent.transform.parent.gameObject.GetComponent<FryingPanController>();
    }

    // Update is called once per frame
    void Update()
	{
		float dx = 0;
		float dz = 0;
	
		if (fpc.active) {
			dx = Input.GetAxis("Mouse X");
			dz = Input.GetAxis("Mouse Y");
        }
		
		bubble.x += dx * 0.1f;
		bubble.y = 0;
		bubble.z += dz * 0.1f;		
		
		// The bubble's length is capped at 0.5. Example: a bubble of (0.6, 0, 0.8) has length 1
		// and becomes (0.3, 0, 0.4).
		float bmag = bubble.magnitude;
		bubble.Normalize();
		bubble *= Mathf.Clamp(bmag, -0.5f, 0.5f);

        sag = fpc.sag;

        bubble = Vector3.Slerp(bubble, sag, Time.deltaTime * 2);
		
		Vector3 pendulumEnd = (-transform.up + bubble) * 5;
		
		RaycastHit raycastResult;
		if (Physics.Raycast(transform.position, pendulumEnd, out raycastResult)) {
			fpc.onPendulumUpdate(raycastResult.point);
        }       
        
    }
}
