/*
 * Plays the attached audio once each time the static hit flag is set.
 */
using UnityEngine;

public class Sound7 : MonoBehaviour {
	
	[System.NonSerialized]
	public static bool hit = false;
	
	public void Start () {	
	}

	public void Update () {
		if(hit){
			audio.Play();
			hit = false;
		}
	}
}
