/*
 * Holds a SideID integer per collider; Start and Update do nothing.
 */
using UnityEngine;

public class PanFoodColliderController : MonoBehaviour
{
	public int SideID;
	
	void Start() {}
	void Update() {}
}
