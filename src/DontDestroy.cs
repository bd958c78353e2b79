/*
 * Keeps one persistent object per name across scene loads by destroying any later object whose
 * name is already listed; Escape quits.
 */
using UnityEngine;
using System.Collections.Generic;

public class DontDestroy : MonoBehaviour 
{
    public static List<string> itms = new List<string>();

	
	void Awake()
    {
        if (itms.IndexOf(transform.name) >= 0)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            itms.Add(transform.name);
        }
	}
	
	// Update is called once per frame
	void Update () {

        if(Input.GetKeyDown(KeyCode.Escape)){
            Application.Quit();
        }

	}
}
