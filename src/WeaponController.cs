/*
 * Spawns one shot from every spawn point on a repeating timer that starts after delay. Once Finish
 * is called, it pushes the body along its local right axis each frame while firing continues.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour {

    public GameObject shot;
    public Transform[] shotSpawns;
    public float fireRate;
    public float delay;
    private bool finish;
    private Rigidbody rb;

	void Start ()
    {
        if (!finish)
        {
            InvokeRepeating("Fire", delay, fireRate);
        }
        rb = GetComponent<Rigidbody>();
    }

    private void Update()
    {
        if (finish)
        {
            // Force is added every frame with nothing to stop it, so speed keeps growing after
            // Finish.
            rb.AddForce(transform.right*3);
        }
    }
    void Fire ()
    {
        foreach (Transform shotSpawn in shotSpawns)
        {
            Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
        }

    }
    public void Finish ()
    {
        finish = true;
    }

}
