/*
 * Rewards a well-timed jump by raising the horse's speed 0.1 seconds after contact. The Player
 * also gains 0.05 stamina and sees "Perfect", gated by hitdection until two seconds pass. AI
 * horses are rewarded on every contact, and their success count rises.
 */
using UnityEngine;
using System.Collections;

public class Jumpdection : MonoBehaviour 
{
	bool hitdection;
	void OnTriggerEnter(Collider hit)//Detect Player Index
	{
		if (hit.collider.tag == "Player" && !hitdection) 
		{
			StartCoroutine(Increasespeed(hit.gameObject));
			hitdection = true;
			HorseControl horse = hit.gameObject.transform.root.GetComponent<HorseControl>();
			horse.Stamina += 0.05f;
			Gamemanger.gamemaner_ref.Passmessage("Perfect");
		}
		if(hit.collider.tag == "Aihorse")
		{
			StartCoroutine(Increasespeed(hit.gameObject));
			Aihorse aihorse = hit.gameObject.transform.root.GetComponent<Aihorse>();
			aihorse.success ++;
		}
	}
	IEnumerator Increasespeed(GameObject horse)// increrse horse speed
	{
		yield return new WaitForSeconds(0.1f);
		Horsemoment horsemoment = horse.transform.root.GetComponent<Horsemoment>();
		horsemoment.Incresespeed();
		yield return new WaitForSeconds(2f);
		hitdection = false;

	}

}
