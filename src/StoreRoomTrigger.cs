/*
 * Loads scene Container2 when any collider enters this trigger.
 */
using UnityEngine;

public class StoreRoomTrigger : MonoBehaviour {

	void OnTriggerEnter (Collider c) {
	
		Application.LoadLevel("Container2");
	
	}
}
