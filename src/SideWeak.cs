/*
 * Moves this object left along its local x axis at moveSpeed units per second.
 */
using UnityEngine;

public class SideWeak : MonoBehaviour {

	public float moveSpeed;

	void Update () {

        transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);

	}
}
