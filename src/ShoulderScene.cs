using UnityEngine;
using System.Collections;

public class ShoulderScene : MonoBehaviour {
	public float scenelength=2.0f;
	// Use this for initialization
	void Start () {
		StartCoroutine("SceneRun");
	}

	public IEnumerator SceneRun()
	{
		// After scenelength seconds, goes on to BedRoomScene.
		yield return new WaitForSeconds(scenelength);

		Application.LoadLevel("BedRoomScene");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
