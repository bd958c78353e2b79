using UnityEngine;

public class Billboard : MonoBehaviour {

	public Camera cam;

	// Use this for initialization
	void Start () {
		if(cam==null)
		{
			cam=Camera.main;
		}
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Turns the object to the camera's rotation rather than toward its position, so all
		// billboards stay parallel.
		transform.LookAt(transform.position +cam.transform.rotation*Vector3.back,cam.transform.rotation * Vector3.up);
	}
}
