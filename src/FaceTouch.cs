/*
 * Opens a mouth while anything touches this object. Collision enter and exit keep a contact count,
 * and Update grows a timer while the count is nonzero or resets it at zero. SetOpen scales the
 * mouth by that timer and moves the lips apart. Once the timer passes time, a pin scene loads,
 * chosen by the current level.
 */
using UnityEngine;

public class FaceTouch : MonoBehaviour {
	public GameObject lipup;
	public GameObject lipdown;
	public GameObject lipmouth;

	public float time=3.0f;
	public float openamount=3.0f;

	Vector3 vlipup;
	Vector3 vlipdown;
	float openness;
	int collidecount=0;
	float amount=0.0f;

	// Use this for initialization
	void Start () {
		vlipup=lipup.transform.localPosition;
		vlipdown=lipdown.transform.localPosition;
		openness=lipmouth.transform.localScale.y;
	}

	void SetOpen()
	{
		var t=amount/time;
		var sclbuff=lipmouth.transform.localScale;
		// With openness 1, openamount 3 and t 0.5, y becomes 1*(1+0.5*2)=2.
		sclbuff.y=openness*(1+t*(openamount-1));
		lipmouth.transform.localScale=sclbuff;

		lipup.transform.localPosition=vlipup+new Vector3(0,0,sclbuff.y/2);
		lipdown.transform.localPosition=vlipdown+new Vector3(0,0,-sclbuff.y/2);
	}
	// Update is called once per frame
	void Update () {
		if(collidecount==0)
		{
			amount=0;
		}
		else
		{
			amount+=Time.deltaTime;
			if(amount>time)
			{
				amount=time;

				if(Application.loadedLevelName=="handscene")
				{
					Application.LoadLevel("RightHandPin");
				}
				else
				{
					Application.LoadLevel ("LeftHandPin");
				}
			}
		}

		SetOpen();
	}

	void OnCollisionEnter(Collision collision) {
		collidecount++;
	}
	
	void OnCollisionExit(Collision collision) {
		collidecount--;
	}
}
