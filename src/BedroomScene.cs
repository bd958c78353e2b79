using UnityEngine;
using System.Collections;

public class BedroomScene : MonoBehaviour {
	public float scenelength=2.0f;
	// Use this for initialization
	void Start () {
		// Loads handscene after scenelength seconds.
		StartCoroutine("SceneRun");
	}

	public IEnumerator SceneRun()
	{
		yield return new WaitForSeconds(scenelength);

		Application.LoadLevel("handscene");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
