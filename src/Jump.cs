/*
 * Adds an upward impulse of 4 to the Rigidbody on the frame the Jump button is released.
 */
using UnityEngine;

public class Jump : MonoBehaviour {
  
	void Update () {
        if (Input.GetButtonUp("Jump") )
        {
            gameObject.GetComponent<Rigidbody>().AddForce(0f, 4f, 0f, ForceMode.Impulse);   //jump    
        }
	    
	}
}
