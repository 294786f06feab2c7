/*
 * Spawns a copy of the prefab in pre at this object's position and rotation every 0.8 seconds of
 * game time.
 */
using UnityEngine;

public class Line : MonoBehaviour {
	public GameObject pre;
	float T;
	void Update(){
		T = T + Time.deltaTime;
		if(T>= 0.8){
			Instantiate(pre , transform.position , transform.rotation);
			T = 0;
		}
	}
}
