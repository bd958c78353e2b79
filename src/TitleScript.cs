/*
 * Runs a two-item title menu. Up and down move the highlight light between upperpos and lowerpos
 * through iTween with a sound, and selected true means the lower item. Action plays a sound, then
 * quits on the lower item or loads StreetScene on the upper.
 */
using UnityEngine;

public class TitleScript : MonoBehaviour {

	public Transform light;
	public bool selected = false;
	public AudioClip select;
	public AudioClip change;

	public float upperpos=-1.1728f;
	public float lowerpos=-2.23f;

	// Use this for initialization
	void Start () {
		Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("up"))
		{
			if(selected)
			{
				selected=false;
				iTween.Stop();
				// Snapping to the start height first makes each tween begin from a fixed spot even
				// after a stopped one.
				light.localPosition=new Vector3(light.localPosition.x,lowerpos,light.localPosition.z);
				iTween.MoveTo(light.gameObject,new Vector3(light.localPosition.x,upperpos,light.localPosition.z),0.35f);

				AudioSource.PlayClipAtPoint(change, Vector3.zero);
			}
		}
		if(Input.GetButtonDown("down"))
		{
			if(!selected)
			{
				selected=true;
				iTween.Stop();
				
				light.localPosition=new Vector3(light.localPosition.x,upperpos,light.localPosition.z);
				iTween.MoveTo(light.gameObject,new Vector3(light.localPosition.x,lowerpos,light.localPosition.z),0.35f);

				AudioSource.PlayClipAtPoint(change, Vector3.zero);
			}
		}
		if(Input.GetButtonDown("action"))
		{
			AudioSource.PlayClipAtPoint(select, Vector3.zero);
			if(selected)
			{
				Application.Quit();
			}
			else
			{
				Application.LoadLevel("StreetScene");
			}
		}
	}
}
