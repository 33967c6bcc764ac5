/*
 * Makes the attached Renderer flicker in a repeating six-state cycle, driven by a countdown timer
 * and a state counter: visible 1s, then hidden and shown for 0.05s each twice, then hidden 0.5s.
 */
using UnityEngine;

public class Lamp : MonoBehaviour
{
	public float timer;
	public int state;
	
	public Lamp()
	{
		this.timer = 0.5f;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		timer -= Time.deltaTime;
		// Each branch resets timer to a positive value, so the checks after it fail and at most
		// one state advances per frame.
		if ((timer < 0) && (state == 0))
		{
			GetComponent<Renderer>().enabled = false;
			timer = 0.05f;
			state = 1;
		}
		if ((timer < 0) && (state == 1))
		{
			GetComponent<Renderer>().enabled = true;
			timer = 0.05f;
			state = 2;
		}
		if ((timer < 0) && (state == 2))
		{
			GetComponent<Renderer>().enabled = false;
			timer = 0.05f;
			state = 3;
		}
		if ((timer < 0) && (state == 3))
		{
			GetComponent<Renderer>().enabled = true;
			timer = 0.05f;
			state = 4;
		}
		if ((timer < 0) && (state == 4))
		{
			GetComponent<Renderer>().enabled = false;
			timer = 0.5f;
			state = 5;
		}
		if ((timer < 0) && (state == 5))
		{
			GetComponent<Renderer>().enabled = true;
			timer = 1;
			state = 0;
		}
	}
}
