/*
 * Scrolls a layered background to the left for a parallax effect. Each frame, while Player.paused
 * is 0, this object and eight assigned layers each move left at their own per-second speed. Any
 * layer that passes its left threshold then jumps right by a fixed distance so it shows up again
 * ahead. The wrap checks run after all the movement, so each layer is tested against its position
 * for this frame.
 */
using UnityEngine;

public class Acgtergrond : MonoBehaviour
{
	/// <summary>
	/// All eight layer references must be assigned in the inspector, because Update reads each
	/// one's transform on every unpaused frame.
	/// </summary>
	public GameObject achtergrond2;
	public GameObject achtergrond3;
	public GameObject achtergrond5;
	
	public GameObject achtergrond22;
	public GameObject achtergrond32;
	public GameObject achtergrond42;
	public GameObject achtergrond52;
	public GameObject achtergrond53;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (Player.paused == 0)
		{
			
			// Speeds are in units per second scaled by Time.deltaTime, so scrolling does not
			// depend on frame rate; at 60 fps a speed of 12 moves about 0.2 units per frame.
			Vector3 basePosition = transform.position;
			basePosition.x -= 0.1f * Time.deltaTime;
			transform.position = basePosition;
			Vector3 layer2Position = achtergrond2.transform.position;
			layer2Position.x -= 1.5f * Time.deltaTime;
			achtergrond2.transform.position = layer2Position;
			Vector3 layer3Position = achtergrond3.transform.position;
			layer3Position.x -= 2.5f * Time.deltaTime;
			achtergrond3.transform.position = layer3Position;
			Vector3 layer5Position = achtergrond5.transform.position;
			layer5Position.x -= 12 * Time.deltaTime;
			achtergrond5.transform.position = layer5Position;
			
			
			// These layers reuse the speeds of the first set (0.1, 1.5, 2.5, 12), so each one
			// stays aligned with the layer of matching speed above.
			Vector3 layer22Position = achtergrond22.transform.position;
			layer22Position.x -= 0.1f * Time.deltaTime;
			achtergrond22.transform.position = layer22Position;
			Vector3 layer32Position = achtergrond32.transform.position;
			layer32Position.x -= 1.5f * Time.deltaTime;
			achtergrond32.transform.position = layer32Position;
			Vector3 layer42Position = achtergrond42.transform.position;
			layer42Position.x -= 2.5f * Time.deltaTime;
			achtergrond42.transform.position = layer42Position;
			Vector3 layer52Position = achtergrond52.transform.position;
			layer52Position.x -= 12 * Time.deltaTime;
			achtergrond52.transform.position = layer52Position;
			
			Vector3 layer53Position = achtergrond53.transform.position;
			layer53Position.x -= 12 * Time.deltaTime;
			achtergrond53.transform.position = layer53Position;
			
			// Wrap for the slower layers: once x drops below -65 it gains 152, so x = -65.1
			// becomes 86.9; y and z are left unchanged.
			if (transform.position.x < -65)
			{
				Vector3 wrappedPosition = transform.position;
				wrappedPosition.x += 152;
				transform.position = wrappedPosition;
			}
			
			if (achtergrond22.transform.position.x < -65)
			{
				Vector3 wrappedPosition = achtergrond22.transform.position;
				wrappedPosition.x += 152;
				achtergrond22.transform.position = wrappedPosition;
			}
			
			if (achtergrond2.transform.position.x < -65)
			{
				Vector3 wrappedPosition = achtergrond2.transform.position;
				wrappedPosition.x += 152;
				achtergrond2.transform.position = wrappedPosition;
			}
			
			if (achtergrond32.transform.position.x < -65)
			{
				Vector3 wrappedPosition = achtergrond32.transform.position;
				wrappedPosition.x += 152;
				achtergrond32.transform.position = wrappedPosition;
			}
			
			if (achtergrond3.transform.position.x < -65)
			{
				Vector3 wrappedPosition = achtergrond3.transform.position;
				wrappedPosition.x += 152;
				achtergrond3.transform.position = wrappedPosition;
			}
			
			if (achtergrond42.transform.position.x < -65)
			{
				Vector3 wrappedPosition = achtergrond42.transform.position;
				wrappedPosition.x += 152;
				achtergrond42.transform.position = wrappedPosition;
			}
			
			// The speed-12 layers use a nearer threshold and a shorter jump: below -40 they gain
			// 135, so -40.2 becomes 94.8.
			if (achtergrond5.transform.position.x < -40)
			{
				Vector3 wrappedPosition = achtergrond5.transform.position;
				wrappedPosition.x += 135;
				achtergrond5.transform.position = wrappedPosition;
			}
			
			if (achtergrond52.transform.position.x < -40)
			{
				Vector3 wrappedPosition = achtergrond52.transform.position;
				wrappedPosition.x += 135;
				achtergrond52.transform.position = wrappedPosition;
			}
			
			if (achtergrond53.transform.position.x < -40)
			{
				Vector3 wrappedPosition = achtergrond53.transform.position;
				wrappedPosition.x += 135;
				achtergrond53.transform.position = wrappedPosition;
			}
		}
	}
}
