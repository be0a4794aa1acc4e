using System;
using UnityEngine;

/// <summary>
/// Turns swipes into launches and owns progress, the health bar value that drains during play.
/// </summary>
public class movement_spider_swipe : MonoBehaviour {
	
	private Vector2 firstPressPos; //positie van eerste tap
	private Vector2 secondPressPos; //positie nadat de tap loslaat
	private Vector2 currentSwipe; //berekening van de tap richting;
	
	public Texture2D emptyTex;
	public Texture2D fullTex;
	
	private Boolean firstclick = false;
	
	//naam op te roepen na interface
	public float progress = 1.0f;
	public Vector2 pos = new Vector2(0.5f,0.02f);
	public Vector2 size = new Vector2(256,256);

	//variabelen van swipe
	Vector3 snelheid = new Vector3();
	
	// Input holds a press or release for one rendered frame, so it is read in Update.
	void Update (){
		Swipe();
	}
	
	void FixedUpdate (){
		
		if (firstclick == true) {
			
			// Drains 0.0008 per physics step. At the default 0.02 s step, going from 1 to below
			// 0.5 takes 625 steps, about 12.5 s.
			if (progress<1.001f && progress >0.499f) {
				progress = progress - 0.0008f;
			} else if (progress <0.5) {
				GameObject gameover = new GameObject();
				gameover.AddComponent<GUIText>();
				gameover.guiText.anchor = TextAnchor.MiddleCenter;
				gameover.transform.position = new Vector3(0.5f,0.5f,0.0f);
				gameover.guiText.color = Color.red;
				gameover.guiText.fontSize = Screen.height/5;
				gameover.guiText.text = "Game over";
				// FixedUpdate stops at timeScale 0, so only one game-over text is created.
				Time.timeScale = 0;
			}
		}
	}
	
	//interface balk
	void OnGUI ()
	{
				size = new Vector2(Screen.width/3,Screen.height/17);
				float x = Screen.width * pos.x;
				float y = Screen.height * pos.y;
				
				GUI.BeginGroup(new Rect(x,y,size.x,size.y));
					GUI.DrawTexture(new Rect(0,0,size.x,size.y),emptyTex);
					// Fill width, e.g. progress 0.75 on a 300 px bar gives 225 px.
					int width = (int) (size.x*progress);
					// The two x offsets cancel, so fullTex starts at the bar's left edge, clipped
					// to width.
					GUI.BeginGroup(new Rect(-size.x+width,0,width,size.y));
					GUI.DrawTexture(new Rect(size.x-width,0,size.x,size.y),fullTex);
					// Pickups can push progress above 1, and it is only clamped here.
					if(progress > 1){
						progress = 1;
					}
					GUI.EndGroup();
				GUI.EndGroup();
	}
	
	//een swipe bepalen en door executen
	public void Swipe()
	{
		if (Input.GetMouseButtonDown(0)){
			firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		}
		
		if (Input.GetMouseButtonUp(0)){
			secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			currentSwipe.Normalize();
			SpinLatenVliegen();
		}
	}
	
	//-----spin functie-----
	private void SpinLatenVliegen() {
		// The first release only arms the game and starts the drain. It does not launch the
		// spider.
		if (firstclick==true) {

		//x gedeelte van swipe in variabel steken
		float boogx = (secondPressPos.x-firstPressPos.x) / 30;
		
		//y gedeelte van swipe in variabel steken
		float boogy = (secondPressPos.y-firstPressPos.y) / 30;
		
		//x,y tesamen nemen en terug in een variabel steken
		float boogxy = (boogx+boogy)/200;
		
		
			//vooral de y as mag geen vreemde waarden opnemen
			if (boogxy > 0.0f)
			{
				Debug.Log(boogxy.ToString());
				snelheid.x = boogx;
				snelheid.y = boogy;
				GameObject spin = GameObject.Find("Spider");
				
				//-----snelheid-----
				//snelheid waarde beperken
				if (snelheid.x > 20){
					snelheid.x = 20;
				}
				spin.rigidbody2D.velocity = snelheid;
			}
			
		} else {
			firstclick = true;
		}
			
	}
}
