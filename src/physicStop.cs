/*
 * Freezes this rigidbody while GameData.isStop is set. On the first frame of a pause it saves the
 * linear and angular velocity and makes the body kinematic. On the first frame after the pause it
 * restores both.
 */
using UnityEngine;

public class physicStop : MonoBehaviour {

    private Vector3 saveVelocity;
    private Vector3 saveAngleVelocity;
    private bool hasSave;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (GameData.isStop&&!hasSave)
        {
           
            hasSave = true;
            saveVelocity=rigidbody.velocity;
            saveAngleVelocity = rigidbody.angularVelocity;
            rigidbody.isKinematic = true;
        }
        if (!GameData.isStop && hasSave)
        {
            // Kinematic is cleared before the velocities are reapplied, because a kinematic body
            // is not moved by them.
            rigidbody.isKinematic= false;
            hasSave = false;
            rigidbody.velocity = saveVelocity;
            rigidbody.angularVelocity = saveAngleVelocity;
        }
    }
    void FixUpdate()
    {
        
    }
}
