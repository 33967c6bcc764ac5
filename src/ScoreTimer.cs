/*
 * Ends a catch chain one second after the last catch counted in Vis. If the chain passed four
 * catches, it shows the combo text and bonus, adds the bonus to the player's score once, and
 * blinks both labels before hiding them.
 */
using UnityEngine;

public class ScoreTimer : MonoBehaviour {
	
	[System.NonSerialized]
	public static float scoretimer = 1f;
	public TextMesh combotext;
	public TextMesh comboscore;
	public GameObject combotext1;
	public GameObject comboscore1;
	public float timer;
	public int state;
	public bool show;
	
	public void Start () {
		show = false;
		Vis.combo = 0;
		Vis.comboScore = 0;
	}

	public void Update () {
		scoretimer -=Time.deltaTime;
		timer -=Time.deltaTime;
		
		// Vis sets scoretimer back to 1 on every catch, so this fires only after a full second
		// without one, and then on every later frame.
		if(scoretimer < 0f){
			Vis.soundstate = 0;
			
			if(Vis.combo > 4){
				combotext.text = ""+Vis.combo+" COMBO";
				comboscore.text = "+" + Vis.comboScore;
				show = true;
			}
		}
		
		if(timer < 0f && show){

			// State 8 falls through to the state 0 branch below in the same frame, so a new
			// display starts at once; otherwise one step runs per expiry.
			if(state == 8){
				state = 0;
			}
			if(state == 7){
				combotext1.renderer.enabled = false;
				comboscore1.renderer.enabled = false;
				state = 8;
				Vis.combo = 0;
				show = false;
			}
			if(state == 6){
				combotext1.renderer.enabled = true;
				comboscore1.renderer.enabled = true;
				timer = 0.3f;
				state = 7;
			}
			if(state == 5){
				combotext1.renderer.enabled = false;
				comboscore1.renderer.enabled = false;
				timer = 0.3f;
				state = 6;
			}
			if(state == 4){
				combotext1.renderer.enabled = true;
				comboscore1.renderer.enabled = true;
				timer = 0.3f;
				state = 5;
			}
			if(state == 3){
				combotext1.renderer.enabled = false;
				comboscore1.renderer.enabled = false;
				timer = 0.3f;
				state = 4;				
			}
			if(state == 2){
				combotext1.renderer.enabled = true;
				comboscore1.renderer.enabled = true;
				timer = 0.3f;
				state = 3;	
			}
			if(state == 1){
				combotext1.renderer.enabled = false;
				comboscore1.renderer.enabled = false;
				timer = 0.3f;
				state = 2;	
			}
			// The bonus is added only here; eight steps 0.3s apart give four flashes over about
			// 2.1s.
			if(state == 0){
				combotext1.renderer.enabled = true;
				comboscore1.renderer.enabled = true;
				Player.score += Vis.comboScore;
				timer = 0.3f;
				state = 1;	
			}
		}		
	}
}
