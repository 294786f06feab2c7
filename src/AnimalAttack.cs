using UnityEngine;

/// <summary>
/// Makes an obstacle animal attack, with its own call, once the rider is within attackDistance.
/// Player disables it on a crash.
/// </summary>
public class AnimalAttack : MonoBehaviour
{
	public float attackDistance = 150;
	// The soundmenger method of this animal: BearAtk, ElepAtk, LionAtk, RhinoAtk or WolfAtk.
	public string attackSound;
	Animator anim;

	void Start () {
		anim = GetComponent<Animator> ();
	}

	void Update () {
		if (Vector3.Distance (transform.position, Player.PlayerInstance.transform.position) <= attackDistance) {
			// The call is made once, as the attack starts, so a paused call stays paused.
			if (anim.GetInteger ("InFrontAnimal") != 1) {
				anim.SetInteger ("InFrontAnimal", 1);
				soundmenger.instance.gameObject.SendMessage (attackSound);
			}
		} else {
			anim.SetInteger ("InFrontAnimal", 0);
		}
	}
}
