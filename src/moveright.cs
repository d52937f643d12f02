using UnityEngine;
//Move the object right at a constant speed
public class moveright : MonoBehaviour 
{	//start
	void Start()
	{
	}
	void Update () 
	{  //movement 
		// One world unit per second along the object's local right axis.
		transform.Translate(Vector3.right * Time.deltaTime );

	}
}
