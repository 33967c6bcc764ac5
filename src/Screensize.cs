/*
 * Moves the score, pause, music and effects objects horizontally at startup to suit the screen's
 * aspect ratio.
 */
using UnityEngine;

public class Screensize : MonoBehaviour {
	
	public GameObject score;
	public GameObject pause;
	public GameObject muziek;
	public GameObject fx;
	
	public void Start () {
		
		// For example, 1024×768 (ratio 1.33) takes this branch, while 16:9 (1.78) matches none and
		// keeps the scene positions.
		if(Screen.width <= Screen.height * 1.5f){
			SetX(score, -14.8f);
			SetX(fx, 7.5f);
			SetX(pause, 13.5f);
			SetX(muziek, 10.5f);
		}

		else if(Screen.width <= Screen.height * 1.6f){
			SetX(score, -15.8f);
			SetX(fx, 8.5f);
			SetX(pause, 14.5f);
			SetX(muziek, 11.5f);
		}
		
		else if(Screen.width <= Screen.height * 1.67f){
			SetX(score, -15.8f);
			SetX(fx, 8.5f);
			SetX(pause, 14.5f);
			SetX(muziek, 11.5f);
		}

	}

	public void Update () {
	
	}
	
	private static void SetX (GameObject target, float x) {
		// The position is a Vector3 value, so the changed copy must be assigned back.
		Vector3 position = target.transform.position;
		position.x = x;
		target.transform.position = position;
	}
}
