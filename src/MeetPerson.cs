/*
 * Loads ShoulderContact when an object named fps enters the trigger.
 */
using UnityEngine;

public class MeetPerson : MonoBehaviour {
	void OnTriggerEnter(Collider other)
	{
		if(other.transform.name=="fps" )
		{
			Application.LoadLevel("ShoulderContact");
		}
	}
}
