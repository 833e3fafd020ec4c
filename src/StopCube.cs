/*
 * Trigger zone that times how long a vehicle stays inside it. It stores a rigidbody named Car or
 * Carrier in hitObject on entry, adds to time while it stays, and resets time to zero when it
 * leaves.
 */
using UnityEngine;

public class StopCube : MonoBehaviour {

	public float time;
	public GameObject hitObject;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if(time>0&&time<=2)
    {

    }


	}

    void OnTriggerEnter(Collider other)
    {
        if (other.attachedRigidbody.gameObject.name == "Car" || other.attachedRigidbody.gameObject.name == "Carrier")
        {
            hitObject = other.attachedRigidbody.gameObject;
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.attachedRigidbody.gameObject.name == "Car" || other.attachedRigidbody.gameObject.name == "Carrier")
        {
            // Adds one fixed timestep per stay callback, so time approximates seconds spent
            // inside.
            time += Time.fixedDeltaTime;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.attachedRigidbody.gameObject.name == "Car" || other.attachedRigidbody.gameObject.name == "Carrier")
        {
            time = 0;
        }
    }
}
