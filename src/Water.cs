/*
 * Animates the water by swapping its material every 0.2s.
 */
using UnityEngine;

public class Water : MonoBehaviour {
	
	public Material water1;
	public Material water2;
	public Material water3;
	public float timer;
	public int renstate;

	public void Start () {
	
	}

	public void Update () {
		
		timer -= Time.deltaTime;
		
		if(timer < 0){
			// State 4 falls through to state 0 in the same frame, so the loop shows water1,
			// water2, water3 and water2, repeating every 0.8s.
			if(renstate == 4){
				renderer.material = water1;
				renstate = 0;
			}
			if(renstate == 3){
				renderer.material = water2;
				renstate = 4;
			}
			if(renstate == 2){
				renderer.material = water3;
				renstate = 3;
			}
			if(renstate == 1){
				renderer.material = water2;
				renstate = 2;
			}
			if(renstate == 0){
				renderer.material = water1;
				renstate = 1;
			}
			timer = 0.2f;
		}
	}
}
