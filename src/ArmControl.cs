/*
 * Tilts the object from the arrow axes each frame, tracking its own angle copy so x stays within
 * -10..20 and z within 340..360 degrees.
 */
using UnityEngine;

public class ArmControl : MonoBehaviour {
	Vector3 initrot;

	public float hspeed =20.0f;
	public float vspeed =20.0f;

	// Use this for initialization
	void Start () {
		initrot=transform.localEulerAngles;
		// Starting z at 360 keeps it inside the 340..360 clamp.
		initrot.z=360;
	}
	
	// Update is called once per frame
	void Update () {
		var hval=-Input.GetAxis("Horizontal");
		var vval=-Input.GetAxis ("Vertical");
		initrot+=new Vector3(hval*hspeed*Time.deltaTime,0,vval*hspeed*Time.deltaTime);


		initrot.x=Mathf.Clamp(initrot.x,-10,20);
		initrot.z=Mathf.Clamp(initrot.z,340,360);

		transform.localEulerAngles=initrot;
	}
}
