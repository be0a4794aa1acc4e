/*
 * Recycles background panels: each BoxCollider2D entering this trigger jumps ahead 72 of its
 * widths, e.g. width 2 moves 144 units.
 */
using UnityEngine;

public class movement_background_left : MonoBehaviour {
	private int numBGPanels = 18;
	
	void OnTriggerEnter2D(Collider2D collider)
	{
			
		float widthOfBGObject = ((BoxCollider2D)collider).size.x;
		Vector3 pos = collider.transform.position;
		pos.x += widthOfBGObject * 4 * numBGPanels;
        collider.transform.position = pos;		
	}
}
