/*
 * Starts or stops the attached audio once, according to the saved setting "muziekaan" (0 plays, 1
 * stops).
 */
using System;
using UnityEngine;

[Serializable]
public class Muziek : MonoBehaviour
{
    [NonSerialized]
    public static bool once = true;
		
    public virtual void Start()
    {
        once = true;
    }

    public virtual void Update()
    {
        if (PlayerPrefs.GetInt("muziekaan") == 0 && once)
        {
            audio.Play();
            once = false;
        }
		
        if (PlayerPrefs.GetInt("muziekaan") == 1 && once)
        {
            audio.Stop();
            once = false;
        }
    }
}
