using UnityEngine;

public class MenuTitle : MonoBehaviour {
	private bool to;
	private Transform _transform;
	private float angle = 0;
	// Use this for initialization
	void Start ()
	{
		_transform = transform;
	
	}
	
	// Update is called once per frame
	void Update (){
		
		if(!to)
		{
			angle+=Time.deltaTime/2;
		}
		else
		{
			angle-=Time.deltaTime/2;
		}
		
		// Clamping to ±3 before reversing keeps the range; at 0.5 degrees per second one swing
		// takes 12 seconds.
		if(angle > 3)
		{
			to = !to;
			angle = 3;
		}
		if(angle < -3)
		{
			to = !to;
			angle = -3;
		}
		
		_transform.eulerAngles= new Vector3(0,180, angle);
	}
}
