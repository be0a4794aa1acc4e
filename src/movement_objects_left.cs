/*
 * Defines a component whose physics-step hook has an empty body.
 */
using UnityEngine;

public class movement_objects_left : MonoBehaviour {
	
	void FixedUpdate(){
		
	}
}
