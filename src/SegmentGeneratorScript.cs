/*
 * Builds the track as a chain. Each DrawSegment call instantiates a random prefab at the end
 * marker of the previous piece and makes it the new leafGameObject, so leafGameObject must start
 * with a Segment whose end is set.
 */
using UnityEngine;

public class SegmentGeneratorScript : MonoBehaviour
{
	static SegmentGeneratorScript instance;
	public GameObject[] segmentArray;

	public GameObject leafGameObject;

	public static SegmentGeneratorScript Instance
	{
		get
		{
			return instance;
		}
	}


	void Awake()
	{

		instance = this;


	}

	// Use this for initialization
	void Start ()
	{
	
	}

	public void DrawSegment()
	{
		leafGameObject =  Instantiate (segmentArray [Random.Range (0, segmentArray.Length)], leafGameObject.GetComponent<Segment> ().end.transform.position, Quaternion.identity);
	}

	// Update is called once per frame
	public void Update()
	{



	}
}
