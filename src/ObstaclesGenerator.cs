/*
 * Spawns obstacle prefabs 500 units ahead of lane spawn points on a countdown whose interval
 * slowly shrinks. The spawn count widens the random roll, which opens up harder obstacle groups as
 * play goes on. Objects tagged Grass that enter this object's trigger are destroyed.
 */
using UnityEngine;

public class ObstaclesGenerator : MonoBehaviour
{

	GameObject player;
	public Transform [] singleLaneObstaclePos;
	public Transform [] doubleLaneObstaclePos;
	public Transform [] triLaneObstaclePos;
	public Transform [] fullPathObstaclePos;

	/// <summary>
	/// Spawn interval in seconds; playGame resets it to 4.
	/// </summary>
	public float timeStep;
	private float timer;
	public GameObject [] randomallobstacles;
	int count;
	
	// Use this for initialization
	void Start ()
	{
		timer = timeStep;
		player = GameObject.FindGameObjectWithTag ("Player");
	}


	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Grass"){
			
			Destroy (col.gameObject);
		}
	}
	// Update is called once per frame
	void Update ()
	{
		// Shrinks by deltaTime/50 per frame, i.e. 1 second per 50 seconds of play, so going from 4
		// to the floor just below 2 takes about 100 seconds.
		if(timeStep>=2 )
		{
			timeStep -=  Time.deltaTime/50;
		}
	// The timer restarts only after dropping below 0, so each wave also waits up to one extra
	// frame.
	if (timer < 0) {
			count ++;
			timer = timeStep;
			int highrandomObstacle;
			// Integer Random.Range leaves out its upper bound: before wave 15 the roll is 0 to 4,
			// for waves 15 to 19 it is 0 to 5, for 20 to 34 it is 0 to 6, and from 35 on it is 0
			// to 9.
			if(count >=35){
				highrandomObstacle= Random.Range (0, 10);
			}else if(count >= 20) {
				highrandomObstacle = Random.Range (0, 7);
			}else if(count >= 15){
				highrandomObstacle = Random.Range (0,6);
			}else{
				highrandomObstacle = Random.Range (0,5);
			}



            // Rolls 0 to 1 place one or two obstacles from indices 0 to 9 on single-lane points.
            if (highrandomObstacle <= 1) {

				int randomObstacle;

				randomObstacle = Random.Range (0, 2);
				if (randomObstacle == 0) {
					GameObject newObstacle1 = randomallobstacles [Random.Range (0, 10)];
					int posIndex1;
					posIndex1 = Random.Range (0, singleLaneObstaclePos.Length);
					// Obstacles are placed at ground height 0, 500 ahead of the chosen spawn
					// point, using the prefab's own rotation.
					Instantiate (newObstacle1, new Vector3 (singleLaneObstaclePos [posIndex1].position.x, 0, singleLaneObstaclePos [posIndex1].position.z + 500), newObstacle1.transform.rotation);
				} else {
					GameObject newObstacle1 = randomallobstacles [Random.Range (0,10)];
					GameObject newObstacle2 = randomallobstacles [Random.Range (0,10)];
					int posIndex1, posIndex2;
					posIndex1 = Random.Range (0, singleLaneObstaclePos.Length);
					// Rerolls until the second lane differs from the first, so
					// singleLaneObstaclePos needs at least two entries or this loop never ends.
					do {
						posIndex2 = Random.Range (0, singleLaneObstaclePos.Length);
					} while (posIndex1 == posIndex2);

					Instantiate (newObstacle1, new Vector3 (singleLaneObstaclePos [posIndex1].position.x, 0, singleLaneObstaclePos [posIndex1].position.z + 500), newObstacle1.transform.rotation);
					Instantiate (newObstacle2, new Vector3 (singleLaneObstaclePos [posIndex2].position.x, 0, singleLaneObstaclePos [posIndex2].position.z + 500), newObstacle2.transform.rotation);
				}
			} else if(highrandomObstacle <= 3){
				// Rolls 2 to 3 place prefab 11 or 12 on a double-lane point.
				GameObject newObstacle1 = randomallobstacles [Random.Range (11, 13)];
				int posIndex;
				posIndex = Random.Range (0, doubleLaneObstaclePos.Length);
				Instantiate (newObstacle1, new Vector3 (doubleLaneObstaclePos [posIndex].position.x, 0, doubleLaneObstaclePos [posIndex].position.z + 500), newObstacle1.transform.rotation);
			}else if(highrandomObstacle <= 4){
				// A roll of 4 always uses prefab 14, since the range (14, 15) has only one value.
				GameObject newObstacle1 = randomallobstacles [Random.Range (14, 15)];
				int posIndex;
				posIndex = Random.Range (0, triLaneObstaclePos.Length);
				Instantiate (newObstacle1, new Vector3 (triLaneObstaclePos [posIndex].position.x, 0, triLaneObstaclePos [posIndex].position.z + 500), newObstacle1.transform.rotation);
			}else if(highrandomObstacle <= 5){
				// A roll of 5 uses prefab 16 or 17 across the full path; it only becomes possible
				// from wave 15 on.
				GameObject newObstacle1 = randomallobstacles [Random.Range (16, 18)];
				int posIndex;
				posIndex = Random.Range (0, fullPathObstaclePos.Length);
				Instantiate (newObstacle1, new Vector3 (fullPathObstaclePos [posIndex].position.x, 0, fullPathObstaclePos [posIndex].position.z + 500), newObstacle1.transform.rotation);
			}else if(highrandomObstacle <= 9){
				// Rolls 6 to 9 use prefabs 19 to 21 on double-lane points; 6 becomes possible at
				// wave 20 and 7 to 9 at wave 35.
				GameObject newObstacle1 = randomallobstacles [Random.Range (19, 22)];
				int posIndex;
				posIndex = Random.Range (0, doubleLaneObstaclePos.Length);
				Instantiate (newObstacle1, new Vector3 (doubleLaneObstaclePos [posIndex].position.x, 0, doubleLaneObstaclePos [posIndex].position.z + 500), newObstacle1.transform.rotation);
			}

		} else {
			
			timer = timer - Time.deltaTime;
		}
	}
}
