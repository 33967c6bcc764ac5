/*
 * Plays a one-shot animation while the static hit flag is set: the renderer is shown, stepped
 * through materials p2 to p12 with a sound on the second step, then hidden, and the flag is
 * cleared.
 */
using UnityEngine;

public class Plons : MonoBehaviour {
	
	[System.NonSerialized]
	public static bool hit = false;
	
	public float timer;
	public int state;
	
	public Material p2;
	public Material p3;
	public Material p4;
	public Material p5;
	public Material p6;
	public Material p7;
	public Material p8;
	public Material p9;
	public Material p10;
	public Material p11;
	public Material p12;
	
	public void Start () {
		hit = false;
		state = 0;
		timer = 0.01f;
	}
	
	public void Update () {
		
		if(hit == true){
			timer -=Time.deltaTime;
			
			// The checks run from the highest state down, so a state set by one branch is never
			// matched by a later branch, and each expiry advances exactly one step.
			if(timer < 0f){
				if(state == 12){
					renderer.enabled = false;
					state = 13;
					hit = false;
				}
				if(state == 11){
					renderer.material = p12;
					state = 12;
				}
				if(state == 10){
					renderer.material = p11;
					state = 11;
				}
				if(state == 9){
					renderer.material = p10;
					state = 10;
				}
				if(state == 8){
					renderer.material = p9;
					state = 9;
				}
				if(state == 7){
					renderer.material = p8;
					state = 8;
				}
				if(state == 6){
					renderer.material = p7;
					state = 7;
				}
				if(state == 5){
					renderer.material = p6;
					state = 6;
				}
				if(state == 4){
					renderer.material = p5;
					state = 5;
				}
				if(state == 3){
					renderer.material = p4;
					state = 4;
				}
				if(state == 2){
					renderer.material = p3;
					state = 3;
				}
				if(state == 1){
					renderer.material = p2;
					state = 2;
					if(PlayerPrefs.GetInt("geluidaan") == 0)audio.Play();
				}
				if(state == 0){
					renderer.enabled = true;
					state = 1;
				}
				// The first step comes 0.01s after Start and each later one 0.06s apart, so states
				// 0 to 13 take about 0.01 + 12 × 0.06 = 0.73s.
				timer = 0.06f;					
			}
		}
	}
}
