/*
 * Builds the run's on-screen text, times the run from scene start, shows the Spider's distance,
 * and ends the run once the Spider passes x 500, saving the best time in PlayerPrefs. Start
 * creates the text objects off-screen. The first left click in Update moves them into view.
 * FixedUpdate checks for the finish and freezes time, and OnGUI draws a restart button that
 * reloads the scene.
 */
using UnityEngine;

public class gui_buttons : MonoBehaviour {
	public Texture2D menuImage;
	public Texture2D restartImage;
	private GameObject tijd;
	private GameObject gameover;
	private GameObject distance;
	private GameObject best;
	private GameObject spin;
	
	private float Timer;
	private float echtetijd;
	private float opgeslagentijd;
	private bool runonce;
	
	void Start () {
		spin = GameObject.Find("Spider");
		
		// Read once at load; GetFloat returns 0 when no best time is stored, and FixedUpdate
		// treats that 0 as no record.
		opgeslagentijd = PlayerPrefs.GetFloat("tijd");
		
		tijd = new GameObject();
		tijd.AddComponent<GUIText>();
		tijd.guiText.anchor = TextAnchor.UpperLeft;
		tijd.guiText.color = Color.red;
		// Font size scales with screen height, e.g. 1000 pixels high gives 40.
		tijd.guiText.fontSize = Screen.height/25;
		
		best = new GameObject();
		best.AddComponent<GUIText>();
		best.guiText.anchor = TextAnchor.UpperCenter;
		best.guiText.color = Color.black;
		best.guiText.fontSize = Screen.height/35;
		best.guiText.text = "Best time: "+PlayerPrefs.GetFloat("tijd");
		
		distance = new GameObject();
		distance.AddComponent<GUIText>();
		distance.guiText.anchor = TextAnchor.UpperCenter;
		distance.guiText.color = Color.black;
		distance.guiText.fontSize = Screen.height/25;
		
		gameover = new GameObject();
		gameover.AddComponent<GUIText>();
		gameover.guiText.anchor = TextAnchor.UpperCenter;
		gameover.transform.position = new Vector3(0.5f,0.5f,0.0f);
		gameover.guiText.color = Color.blue;
		gameover.guiText.fontSize = Screen.height/25;
		
		//zorg dat deze niet in einde game verschijnen
		best.transform.position = new Vector3(2, 2, 0.0f);
		// GUIText positions are viewport fractions, so 2 lies outside the visible 0 to 1 range.
		tijd.transform.position = new Vector3(2, 2, 0.0f);
		distance.transform.position = new Vector3(2, 2, 0.0f);
	}
	
	void Update () {
		
		Timer += Time.deltaTime;
		tijd.guiText.text = "Time: "+Mathf.Round(Timer*100)/100;
		// Rounds to hundredths: 12.3456 becomes 1234.56, rounds to 1235, then 12.35.
		echtetijd = Mathf.Round(Timer*100)/100;
	
		//applicatie toefen bij het indrukken van de toets
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
		
		//Zodat de gui niet in het begin verschijnen
		if (Input.GetMouseButtonDown (0)  && runonce == false ) {
			runonce = true;
			best.transform.position = new Vector3(0.2f, 0.95f, 0.0f);
			tijd.transform.position = new Vector3(0.4f, 0.95f, 0.0f);
			distance.transform.position = new Vector3(0.8f, 0.95f, 0.0f);
			
		}
	}
	
	void FixedUpdate(){
		
		//-----afstand ophalen-----
		float afstand = spin.transform.position.x;
		
		distance.guiText.text = "Distance: "+Mathf.Round(afstand);
		
		//als afstand hoger dan x wordt stop de tijd en geef gameover weer
		if (afstand > 500) {
			
			tijd.transform.position = new Vector3(2, 2, 0.0f);
			distance.transform.position = new Vector3(2, 2, 0.0f);
			
			gameover.guiText.text = "Completed!!. "+tijd.guiText.text;
			
			// A saved 0 means no record, since any real time is positive and would never be below
			// it.
			if(echtetijd < opgeslagentijd){
				PlayerPrefs.SetFloat("tijd", echtetijd);
			} else if (opgeslagentijd == 0) {
				PlayerPrefs.SetFloat("tijd", echtetijd);
			}
			

			//tijd stoppen en gameover weergeven
			Time.timeScale = 0;

			
		}
	}
	
	void OnGUI(){
		
		//-----menu en restart button-----
		GUI.backgroundColor = Color.clear;
		
		// The button is a square whose side is one eighth of the screen height.
		if (GUI.Button(new Rect (15, 15, Screen.height/8, Screen.height/8), restartImage )){
			Application.LoadLevel("Spider Crush");
		}
	}
}
