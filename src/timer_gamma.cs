/*
 * Fades a UI Text or a SpriteRenderer, chosen by TextBool, in and then out by changing only its
 * alpha on each fixed step once timer_begin has run down. Alpha rises by offset_value until it
 * reaches 1, holds while timer_wait counts down, then falls by offset_value each step.
 */
using UnityEngine;

public class timer_gamma : MonoBehaviour 
{	//Setup some timer and basic clarify
	public float timer_begin;
	private float offset;
	public float timer_wait=0.5f;
	public float offset_value=0.05f;
	public bool TextBool=true;
	//Control the gamma
	void FixedUpdate () 
	{
		timer_begin -= Time.deltaTime;
		
		if (timer_begin <= 0)
		{
		offset =offset_value;
			if(TextBool)
			{
				// Once timer_wait reaches zero, this test stays true, so alpha keeps dropping on
				// every later step.
				if(GetComponent<UnityEngine.UI.Text>().color.a >= 1 ||timer_wait <=0  ) 
				{ 
					offset=0;
					timer_wait-= Time.deltaTime;
						if(timer_wait <=0)
						{
						offset =offset_value*-1;
						}
				}
				// With offset_value 0.05, alpha goes from 0 to 1 in 20 fixed steps.
				GetComponent<UnityEngine.UI.Text>().color = new Color(GetComponent<UnityEngine.UI.Text>().color.r , GetComponent<UnityEngine.UI.Text>().color.g ,GetComponent<UnityEngine.UI.Text>().color.b ,GetComponent<UnityEngine.UI.Text>().color.a +offset);	
				
			}
			else
			{
				
				if(GetComponent<SpriteRenderer>().color.a >= 1||timer_wait <=0 )
				{
					offset=0;
					timer_wait-= Time.deltaTime;
					if(timer_wait <=0)
					{
					offset =offset_value*-1;
					}
					
				}
				GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r , GetComponent<SpriteRenderer>().color.g , GetComponent<SpriteRenderer>().color.b ,  GetComponent<SpriteRenderer>().color.a +offset);
			}
		}
	}
}
