/*
 * Moves this object toward startMarker on a Left arrow press and toward endMarker on a Right arrow
 * press, one small step per press.
 */
using UnityEngine;

public class Lerp : MonoBehaviour {
	
	public Transform startMarker;
	public Transform endMarker;
	
	
	public float speed = 0.0005f;
	
	private float startTime;
	private float journeyLength;
	
	
	void Start() {
		startTime = Time.time;
		
		journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
	}
	
	
	void Update()
	{
		float distCovered = (Time.time - startTime) * speed;
	    
		float fracJourney  = distCovered / journeyLength;

		if(Input.GetKeyDown(KeyCode.LeftArrow)){
			
		// The fraction is (deltaTime / 0.002) * speed; at 60 fps with speed 0.0005 that is about
		// 8.33 * 0.0005 ≈ 0.004, so each press covers about 0.4% of the remaining distance.
		transform.position = Vector3.Lerp(transform.position, startMarker.position, (Time.deltaTime/0.002f) * speed);
		}
		if(Input.GetKeyDown(KeyCode.RightArrow)){
		transform.position = Vector3.Lerp(transform.position, endMarker.position, (Time.deltaTime/0.002f) * speed);
		}




	
	}
}
