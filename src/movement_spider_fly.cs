using UnityEngine;

/// <summary>
/// Applies pickups and obstacles hit by the spider and tilts it with its vertical velocity.
/// </summary>
public class movement_spider_fly : MonoBehaviour {
	
	public AudioClip aud1; 
	public AudioClip aud2; 
	public AudioClip aud3; 
	public AudioClip aud4; 
	public AudioClip aud5;

  
	//variabelen om een bepaalde positie uit te printen
	public float spinxafstand;
	public double spinpositie;
	
	private float upspeed;

	private GameObject sethp;
	
	void Start(){
		//vind het gameobject zodat die de public vars kan gebruiken van spin 
		sethp = GameObject.Find("Main Camera");
	}
	
	///collider ophalen en object aanspreken zodat van verschillende waarden kan oproepen
	void OnTriggerEnter2D (Collider2D collider) {
		movement_spider_swipe swipe = sethp.GetComponent<movement_spider_swipe>();
		
		switch (collider.tag)
		{
			case "HP5":
				Debug.Log("Enter collider");
				// Each HP tag adds a fixed share: HP5 adds 0.025, up to 0.125 for HP25. Values
				// above 1 are clamped when the bar is drawn.
				swipe.progress += 0.025f;
				Destroy(collider.gameObject);
				break;
			
			case "HP10":
				Debug.Log("Enter collider");
				swipe.progress += 0.050f;
				Destroy(collider.gameObject);
				break;
			
			case "HP15":
				Debug.Log("Enter collider");
				swipe.progress += 0.075f;
				Destroy(collider.gameObject);
				break;
			
			case "HP20":
				Debug.Log("Enter collider");
				swipe.progress += 0.100f;
				Destroy(collider.gameObject);
				break;

			case "HP25":
				Debug.Log("Enter collider");
				swipe.progress += 0.125f;
				Destroy(collider.gameObject);
				break;

			case "Schildpad":
				audio.PlayOneShot(aud2);
				// Adds to the current velocity, so the bounce stacks with the swipe speed.
				rigidbody2D.velocity += new Vector2(5,4);
				break;

			case "Giraffe":
				audio.PlayOneShot(aud3);
				break;

			case "boom":
				audio.PlayOneShot(aud5);
				break;
			}
		}
	
	void FixedUpdate(){
		//-----rotatie-----
		//positie waar het objectje de grond niet meer raakt
		//let hierbij er ook op dat dat x positie niet is aangeraakt
		if (transform.position.y < -2.000f){
			transform.rotation = Quaternion.Euler(0, 0, 0);	
		} 
		
		else if (transform.position.y>-2.7) {
			
			// upspeed is never written, so this compares the height with 0.
			if(upspeed < transform.position.y){
				
				// Lerp clamps t to 0..1. vy 1 gives t 0.5 and 1.5 degrees, and vy 2 or more gives
				// the full 3*vy.
				float RotationAngle =
                Mathf.Lerp(0.0f,
                           rigidbody2D.velocity.y*3,
                           rigidbody2D.velocity.y/ 2);
				
				transform.rotation = Quaternion.Euler(0,0,RotationAngle);
			}
			
			else{
				float RotationAngle =
                Mathf.Lerp(0.0f,
                           rigidbody2D.velocity.y*3,
                           -rigidbody2D.velocity.y/ 2);
				
				transform.rotation = Quaternion.Euler(0,0,RotationAngle);
			}
		}
	}
}
