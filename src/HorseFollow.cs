using UnityEngine;

/// <summary>
/// Moves the chasing predator and sets its animation from its distance to the player.
/// </summary>
public class HorseFollow : MonoBehaviour {
	 public Animator anim;
	 private GameObject horse;
	 private float Dist;
	 private float T;
	 public float numTemp;
	
	public int animSpeed = 8;
	
	void Start () 
	{
		anim = GetComponent<Animator>();
		anim.SetInteger("AnimalState", 0);
	}
	
	void Update () 
	{
		if(GUIManager.GuiInstance.gamePanel.activeSelf==true){
		Dist = Vector3.Distance(gameObject.transform.position, Player.PlayerInstance.transform.position);//calculating distance between player and lion
			 // Within numTemp the predator plays state 2 and stays put, since the move speed is
			 // multiplied by 0.
			 if(Dist < numTemp)//if distance id less than some value eat the horse
			{
				
				T = T + Time.deltaTime;
				if(anim.GetInteger("AnimalState") != 2)
				{
					gameObject.transform.LookAt(Player.PlayerInstance.transform);
					anim.SetInteger("AnimalState", 2);
					Debug.Log(" I AM EATING"+gameObject.name);
				}
				 gameObject.transform.position = Vector3.MoveTowards(transform.position, Player.PlayerInstance.transform.position, Time.deltaTime * animSpeed *0);
         		
      		} 
		else if(Dist <= 140)//if dist is less than 140 and greate than 0 lion is running
		{
			gameObject.transform.LookAt(Player.PlayerInstance.transform);
			 anim.SetInteger("AnimalState", 1);
			 gameObject.transform.position = Vector3.MoveTowards(transform.position, Player.PlayerInstance.transform.position, Time.deltaTime * animSpeed);
			
		}
		else if(Dist <= 150)//lion is walking when player crash to the tree
		{
			
		 	anim.SetInteger("AnimalState", 4);
			 // Between 140 and 150 it backs off 5 units per second along -z.
			 gameObject.transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x,transform.position.y, transform.position.z - 10), Time.deltaTime * 5);
		}
		else//lion is idle
		{
			
			 anim.SetInteger("AnimalState", 0);
		}
		
		}
	}
	
	public void AnimDeath()
	{
		anim.SetInteger("AnimalState", 3);
	}
}
