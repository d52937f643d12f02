using UnityEngine;

//Control the logo scene 
public class Timer_logo : MonoBehaviour 
{	//Setup the timer variable 
	public float timer_tmp = 4.0f;
	//Use this for initialization
	void Start () 
	{
	
	}

	//Exit when it is 0 or down-close the scene after it is down or click to exit
	void Update () 
	{
		// Counts down in real frame time; 4 seconds by default.
		timer_tmp -= Time.deltaTime ;
		
		if(timer_tmp <= 0)
		{
			Application.LoadLevel ("MainMenu");
		}
		
		// Escape, Return or a click skips the wait; OnMouseDown needs a collider on this object.
		if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.Return))
		{
			Application.LoadLevel ("MainMenu");
		}
	
	}
	
	//close the scene after click
	void OnMouseDown()
	{
		Application.LoadLevel ("MainMenu");
	}
	
}
