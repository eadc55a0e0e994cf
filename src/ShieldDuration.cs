/*
 * Acts as a timed shield. While active, it destroys enemy bolts that enter its trigger and spawns
 * a hit effect at each one. Once minigunTimeout seconds have passed, it hides itself and
 * re-enables the MeshCollider of every tagged player ship it finds.
 */
using UnityEngine;

public class ShieldDuration : MonoBehaviour {

	public GameObject hittEffect;
	private float _minigunTimeRemaining;
	public float minigunTimeout = 5f;

	void Start () 
	{
		_minigunTimeRemaining = minigunTimeout;
	}

	void Update () {

		GameObject freeShip = GameObject.FindGameObjectWithTag("FreeShip");
		GameObject secondShip = GameObject.FindGameObjectWithTag("SecondShip");
		GameObject thirdShip = GameObject.FindGameObjectWithTag("TridentShip");
		GameObject raptorShip = GameObject.FindGameObjectWithTag("Raptor");

		// After SetActive(false), Update stops running, so the timer is reset first to give the
		// next activation a full duration.
		if (_minigunTimeRemaining > 0) {

			_minigunTimeRemaining -= Time.deltaTime;

		} else {

			_minigunTimeRemaining = minigunTimeout;
			gameObject.SetActive(false);

			// A tag with no matching object yields null and is skipped. Otherwise the first
			// MeshCollider among the ship's children is re-enabled.
			if (freeShip != null) {
				freeShip.GetComponentInChildren<MeshCollider>().enabled = true;
			}

			if (secondShip != null) {
				secondShip.GetComponentInChildren<MeshCollider>().enabled = true;
			}

			if (thirdShip != null) {
				thirdShip.GetComponentInChildren<MeshCollider>().enabled = true;
			}

			if (raptorShip != null) {
				raptorShip.GetComponentInChildren<MeshCollider>().enabled = true;
			}

		}

	}


	void OnTriggerEnter(Collider other) {

		if (other.CompareTag("Boundary")) {

			return;

		}


		if (other.CompareTag("EnemySmallBolt") || other.CompareTag("BigEnBolt")) {

			Destroy(other.gameObject);
			Instantiate (hittEffect, other.transform.position, other.transform.rotation);

		}

	}


}
