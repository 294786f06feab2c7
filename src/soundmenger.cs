/*
 * Keeps AudioSources behind a static instance. Mute, unmute, pause and resume loop over all of
 * them, while each animal attack method plays one fixed slot only if it is not already playing:
 * bear 0, elephant 1, lion 2, rhino 3, wolf 4.
 */
using UnityEngine;

public class soundmenger : MonoBehaviour
{
	public  AudioSource[] player;
	public static soundmenger instance {
		get;
		private set;
	}
	void Awake()
	{
		instance = this;
	}
	public void SoundBtnOn()
	{
		for (int i = 0; i < player.Length; i++) {
			player [i].mute = false;

		}
	}

	public void pauseSounds()
	{
		for (int i = 0; i < player.Length; i++) {
			player [i].Pause ();
		}
	}
	public void ResumeSounds()
	{
		for (int i = 0; i < player.Length; i++) {
			player [i].UnPause ();
		}
	}
	public void LionAtk()
	{

		if (player[2].isPlaying == false) {
			player [2].Play ();
		}
		else
		{
		}
	}
public void ElepAtk()
{
	if (player[1].isPlaying == false) {
		player [1].Play ();

	}
	else
	{
	}
}
	public void WolfAtk()
	{
		if (player[4].isPlaying == false) {
			player [4].Play ();



		}
		else
		{
		}
	}
public void RhinoAtk()
{
	if (player[3].isPlaying == false) {
		player [3].Play ();



	}
	else
	{
	}
}
	public void BearAtk()
	{
		if (player[0].isPlaying == false) {
			player [0].Play ();

		}
		else
		{
		}
	}
	public void stopAnimAtk()
	{
		// Pauses slots 3 through 7, so the player array must hold at least eight sources.
		for (int i = 3; i < 8; i++) {
			player [i].Pause ();
		}
	}

	public void StopAllSounds()
	{
		for (int i = 0; i < player.Length; i++) {
			player [i].mute =  true;

		}
	}
}
