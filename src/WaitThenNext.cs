using UnityEngine;

public class WaitThenNext : MonoBehaviour {

	public string nextscene;
	public float waittime=3;

	float t;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Loads nextscene once more than waittime seconds have gone by. After that it calls the
		// load again every frame until the scene changes.
		t+=Time.deltaTime;
		if(t>waittime)
		{
			Application.LoadLevel(nextscene);
		}
	}
}
