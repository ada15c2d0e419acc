using UnityEngine;

public class MenuCoulds : MonoBehaviour {
	private Transform _transform;
	// Use this for initialization
	void Start () {
		_transform = transform;
	
	}
	
	// Update is called once per frame
	void Update () {
		_transform.position = new Vector3(_transform.position.x - 0.025f*Time.deltaTime, _transform.position.y, _transform.position.z);
		// Wraps from -1.5 back to 1.5, so one 3-unit pass at 0.025 per second takes 120 seconds.
		if(_transform.position.x < -1.5f)
		{
			_transform.position = new Vector3(1.5f, _transform.position.y, _transform.position.z);
		}
	}
}
