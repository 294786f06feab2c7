/*
 * Asks the segment generator for the next track piece the first time a Player-tagged collider
 * enters; onTrgr limits this to once per segment.
 */
using UnityEngine;

public class Segment : MonoBehaviour
{
	public GameObject end;


	bool onTrgr= false;

	void Start ()
	{
	}

	void OnTriggerEnter(Collider  coll)
	{
		Debug.Log (gameObject.name);
		if (coll.gameObject.tag == "Player"&& onTrgr==false ) {
			onTrgr = true;
			SegmentGeneratorScript.Instance.DrawSegment ();
		} 
	}


}
