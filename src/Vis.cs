/*
 * Drives a left-moving object that blinks between materials and, on contact, scores a catch,
 * advances a shared sound and combo chain and destroys itself. The static soundstate, combo and
 * comboScore are shared with ScoreTimer, which resets the chain after a second without catches and
 * pays out comboScore.
 */
using UnityEngine;

public class Vis : MonoBehaviour {
	
	public float timer;
	public Material v1;
	public Material v2;
	public Material v3;
	public Material v4;
	public Material v5;
	public Material v6;
	public int state;
	
	/// <summary>
	/// Position in the catch chain; OnTriggerEnter uses 0 to 7 to pick the next sound and points,
	/// and backup steps through 6 to 10.
	/// </summary>
	[System.NonSerialized]
	public static int soundstate;
	[System.NonSerialized]
	public static int combo;
	[System.NonSerialized]
	public static int comboScore;
	
	public void Start () {

	}

	public void Update () {
		
		timer -=Time.deltaTime;
		
		// State 9 falls through to the state 0 branch in the same frame, so each cycle rests on v3
		// for 2s, then flashes eight materials 0.06s apart.
		if(timer < 0f){
			if(state == 9){
				renderer.material = v3;
				state = 0;
				timer = 2;
			}
			
			if(state == 8){
				renderer.material = v2;
				state = 9;
				timer = 0.06f;
			}
			
			if(state == 7){
				renderer.material = v5;
				state = 8;
				timer = 0.06f;
			}
			
			if(state == 6){
				renderer.material = v1;
				state = 7;
				timer = 0.06f;
			}
			
			if(state == 5){
				renderer.material = v6;
				state = 6;
				timer = 0.06f;
			}
			
			if(state == 4){
				renderer.material = v2;
				state = 5;
				timer = 0.06f;
			}
			
			if(state == 3){
				renderer.material = v5;
				state = 4;
				timer = 0.06f;
			}
			
			if(state == 2){
				renderer.material = v1;
				state = 3;
				timer = 0.06f;
			}
			
			if(state == 1){
				renderer.material = v6;
				state = 2;
				timer = 0.06f;
			}
			
			if(state == 0){
				renderer.material = v3;
				state = 1;
				timer = 2;
			}			
		
		}
		if(Player.paused == 0){
			Vector3 position = transform.position;
			// The object moves 8 units per second while unpaused, so from x = 10 it reaches the
			// -70 cutoff after 10s.
			position.x = transform.position.x - 8 * Time.deltaTime;
			transform.position = position;
		}
	
		if(transform.position.x < -70){
			Destroy(this.gameObject);
		}
	}
	
	/// <summary>
	/// Branches run from high to low, so one catch advances one step. Five quick catches score
	/// 100+120+140+160+180 = 700 and set combo to 5 and comboScore to 500; each further catch adds
	/// 200 points, one combo and 100 bonus while staying at soundstate 7.
	/// </summary>
	public void OnTriggerEnter (Collider other){
			if (soundstate == 7){
				if(PlayerPrefs.GetInt("geluidaan") == 0)Sound11.hit = true;			
				ScoreTimer.scoretimer = 1;
				Player.score += 200;
				combo += 1;
				comboScore += 100;
			}	
			if (soundstate == 6){
				if(PlayerPrefs.GetInt("geluidaan") == 0)Sound10.hit = true;			
				ScoreTimer.scoretimer = 1;
				soundstate = 7;
				Player.score += 200;
				combo += 1;
				comboScore += 100;
			}	
			if (soundstate == 5){
				if(PlayerPrefs.GetInt("geluidaan") == 0)Sound9.hit = true;			
				ScoreTimer.scoretimer = 1;
				soundstate = 6;
				Player.score += 200;
				combo += 1;
				comboScore += 100;
			}	
			if (soundstate == 4){
				if(PlayerPrefs.GetInt("geluidaan") == 0)Sound8.hit = true;			
				ScoreTimer.scoretimer = 1;
				soundstate = 5;
				Player.score += 180;
				combo = 5;
				comboScore = 500;
			}	
			if (soundstate == 3){
				if(PlayerPrefs.GetInt("geluidaan") == 0)Sound7.hit = true;			
				ScoreTimer.scoretimer = 1;
				soundstate = 4;
				Player.score += 160;
			}	
			if (soundstate == 2){
				if(PlayerPrefs.GetInt("geluidaan") == 0)Sound6.hit = true;			
				ScoreTimer.scoretimer = 1;
				soundstate = 3;
				Player.score += 140;
			}	
			if(soundstate == 1){
				if(PlayerPrefs.GetInt("geluidaan") == 0)Sound5.hit = true;			
				ScoreTimer.scoretimer = 1;
				soundstate = 2;
				Player.score += 120;
			}
			if(soundstate == 0){
				if(PlayerPrefs.GetInt("geluidaan") == 0)Sound4.hit = true;			
				ScoreTimer.scoretimer = 1;
				soundstate = 1;
				Player.score += 100;
			}

			Destroy(this.gameObject);
		}
		
		/// <summary>
		/// Starting from 6, each call advances one step and plays Sound8, Sound7, Sound6 and Sound5
		/// in turn; the fifth call resets soundstate to 0. These plays ignore the geluidaan
		/// preference.
		/// </summary>
		public void backup () {
			if (soundstate == 10){
				soundstate = 0;
			}
			if (soundstate == 9){
				Sound5.hit = true;
				soundstate = 10;
			}	
			if (soundstate == 8){
				Sound6.hit = true;
				soundstate = 9;
			}	
			if (soundstate == 7){
				Sound7.hit = true;
				soundstate = 8;
			}	
			if (soundstate == 6){
				Sound8.hit = true;
				soundstate = 7;
			}	
		}
}
