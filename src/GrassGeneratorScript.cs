/*
 * Spawns a coin prefab 500 units ahead of the player each time a countdown of timeStep seconds
 * runs out.
 */
using UnityEngine;

public class GrassGeneratorScript : MonoBehaviour {
    
	public Transform [] coinPosition;
	public GameObject []coin;
	public GameObject player;
	public float timeStep;
	private float timer;

	// Use this for initialization
	void Start () {
		timer = timeStep;
	}
	
	// Update is called once per frame
	void Update () {
		if(timer < 0)
		{
			// The timer restarts only after dropping below 0, so each interval is timeStep plus at
			// most one frame.
			timer = timeStep;
            
			// The integer Random.Range leaves out its upper bound, so only coin[0] or coin[1] is
			// picked.
			GameObject newCoin = coin[Random.Range(0, 2)];
			int posIndex;
			posIndex = Random.Range(0, coinPosition.Length);
			// x comes from a random spawn point, height is fixed at 8, and z is 500 ahead of the
			// player.
			Instantiate (newCoin, new Vector3(coinPosition[posIndex].position.x, 8, player.transform.position.z + 500), transform.rotation);
            
            
		}
		else
		{
			
			timer = timer - Time.deltaTime;
		}
	}
}
