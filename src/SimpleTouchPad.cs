using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The on-screen zone the player drags a finger across to steer the ship.
/// </summary>
public class SimpleTouchPad : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
	private Vector2 origin;  // where the finger went down
	private Vector2 current;  // where the finger is now
	private bool touched;

	public void OnPointerDown (PointerEventData data)
	{
		origin = data.position;
		current = data.position;
		touched = true;
	}

	public void OnDrag (PointerEventData data)
	{
		current = data.position;
	}

	public void OnPointerUp (PointerEventData data)
	{
		touched = false;
	}

	/// <summary>
	/// The normalized direction from the first touch to the finger while the zone is touched, else zero.
	/// </summary>
	public Vector2 GetDirection ()
	{
		if (!touched)
		{
			return Vector2.zero;
		}
		return (current - origin).normalized;
	}
}
