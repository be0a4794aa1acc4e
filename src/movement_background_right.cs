/*
 * Moves each BoxCollider2D panel entering this trigger back 72 of its widths, e.g. width 2 moves
 * 144 units.
 */
using UnityEngine;

public class movement_background_right : MonoBehaviour {
	private int numBGPanels = 18;
	
	void OnTriggerEnter2D(Collider2D collider)
	{
			
		float widthOfBGObject = ((BoxCollider2D)collider).size.x;
		Vector3 pos = collider.transform.position;
		pos.x -= widthOfBGObject * 4 * numBGPanels;
        collider.transform.position = pos;		
	}
}
