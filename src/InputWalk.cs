/*
 * Keeps the Animator walking at speed 1 and wraps the object's position: past z 25.5 it jumps to
 * -5, below -5.5 to 25, and x similarly between -26.5 and 5.5.
 */
using UnityEngine;

public class InputWalk : MonoBehaviour 
{
    protected Animator animator;
    public float DirectionDampTime = .25f;
	public int dir;

	// Use this for initialization
	void Start () 
    {
        animator = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update ()
	{
	    if(animator)
        {
            //get the current state
            AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
            animator.SetFloat("Speed",1.0f); 
			
			var buff=transform.position;
			
			// Landing half a unit inside the far edge stops it wrapping back next frame.
			if(buff.z>25.5f)
			{
				buff.z=-5.0f;
				transform.position=buff;
			}
			if(buff.z<-5.5f)
			{
				buff.z=25.0f;
				transform.position=buff;
			}
			if(buff.x<-26.5f)
			{
				buff.x =5.0f;
				transform.position=buff;
			}
			if(buff.x>5.5f)
			{
				buff.x =-26.0f;
				transform.position=buff;
			}
        }
	}
}
