/*
 * Runs the tutorial by freezing play at each hurdle. A hurdle trigger stops time and audio and
 * shows the jump button and a hint, and Resume unfreezes the game. Each Passmessage run shows the
 * current hint, clears it after one second and switches to a shorter prompt. On the third run it
 * praises the player and loads scene 1 two seconds later.
 */
using UnityEngine;
using System.Collections;

public class Tutriol : MonoBehaviour 
{
	public GameObject jumpbutton;
	public string message;
	public UILabel messagelable;
	int count;
	void Start () 
	{
		jumpbutton.SetActive(false);
		message = "Tap on Jump button at the right time for \n Jump. Perfect jump time will give you \n speed and stamina boost.";
		messagelable.gameObject.SetActive(false);
	}
	void OnTriggerEnter(Collider hit)
	{
		if (hit.collider.tag == "hurdles") 
		{
			messagelable.gameObject.SetActive(true);
			AudioListener.pause = true;
			Time.timeScale = 0;
			jumpbutton.SetActive(true);
			StartCoroutine(Passmessage());
		}
	}
	public void Resume()
	{
		Time.timeScale = 1;
		AudioListener.pause = false;
		jumpbutton.SetActive(false);
		messagelable.gameObject.SetActive(false);
	}

	IEnumerator Passmessage()
	{
		messagelable.text = message;
		// WaitForSeconds uses scaled time, so with timeScale at 0 this wait only finishes after
		// Resume restores time.
		yield return new WaitForSeconds(1f);
		count++;
		messagelable.text = string.Empty;
		message = "                   Tap on Jump button";
		if(count>2)
		{
			messagelable.text = "                Good Now Lets Play game";
			messagelable.gameObject.SetActive(true);
			yield return new WaitForSeconds(2);
			Application.LoadLevel(1);
		}

	}
}
