/*
 * Keeps the camera at a fixed horizontal offset from the Player-tagged object, following it along
 * x while leaving y and z unchanged.
 */
using UnityEngine;

public class movement_track_cam : MonoBehaviour {
	
	private Transform player;
	private float offsetX;
	
	void Start () {
		GameObject game = GameObject.FindGameObjectWithTag("Player");
		player = game.transform;
		// The offset is captured once, at start.
		offsetX = transform.position.x - player.position.x;
	}
	
	 void FixedUpdate () {
		if (player != null) {
		//spin object volgen
		Vector3 targetPos = transform.position;
		targetPos.x = player.position.x + offsetX;
		transform.position = targetPos;
		}
    }
}
