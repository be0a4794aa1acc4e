using UnityEngine;

public class onload_playbuttons : MonoBehaviour {
	
	
	void Start () {
		//tijd stoppen tissen het start gebeuren
		 Time.timeScale = 0;
	}
	
	//OnMouseDown is niet goed genoeg omdat ongeveel doorgaans vast blijft hangen van de collider
	void Update (){
		// hotControl 0 skips clicks taken by an IMGUI button. The renderer check makes the resume
		// happen only once.
		if (Input.GetKeyDown(KeyCode.Mouse0) && GUIUtility.hotControl == 0 && gameObject.renderer.enabled == true){
					//verbergt de startknop
					gameObject.renderer.enabled = false;
				
					//hervat de main game
					Time.timeScale = 1;
				}
	}
}
