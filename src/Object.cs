/*
 * Scrolls the object left at 8 units per second while Player.paused is 0, and destroys it once x
 * drops below -70.
 */
using System;
using UnityEngine;

[Serializable]
public class Object : MonoBehaviour
{
    public virtual void Start()
    {
    }
		
    public virtual void Update()
    {
        if (Player.paused == 0)
        {
            Vector3 position = transform.position;
            position.x -= 8 * Time.deltaTime;
            transform.position = position;
        }
		
        // Checked even while paused.
        if (transform.position.x < -70)
        {
            Destroy(gameObject);
        }
    }
}
