/*
 * Moves this object right along its local x axis at moveSpeed units per second.
 */
using UnityEngine;

public class SideL : MonoBehaviour {

	public float moveSpeed;

	void Update () {

		transform.Translate (Vector3.right * moveSpeed * Time.deltaTime);

	}
}
