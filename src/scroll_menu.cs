/*
 * Scrolls this object upward at 0.3 units per second, wrapping it from above y 13.2 back to -13.2.
 */
using UnityEngine;

public class scroll_menu : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		Vector3 position = transform.position;
		position.y += 0.3f * Time.deltaTime;
		if (position.y > 13.2f)
		{
			position.y = -13.2f;
		}
		transform.position = position;
	}
}
