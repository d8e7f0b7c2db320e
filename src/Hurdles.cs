/*
 * Handles a horse touching a hurdle: hides child 0 and lowers the horse's speed 0.1 seconds later.
 * For the Player, the fault count and the "Missed Timing" message are gated by hitdection, which
 * each slowdown coroutine clears two seconds later. An AI horse adds a fault on every contact.
 */
using UnityEngine;
using System.Collections;
//place on tight collider
public class Hurdles : MonoBehaviour 
{
	//particle is child 0 on incorrect jump
	bool hitdection;
	void OnTriggerEnter(Collider hit)
	{
		if (hit.collider.tag == "Player") 
		{
			transform.GetChild(0).gameObject.SetActive(false);
			if(!hitdection)
			{
				StartCoroutine(Decreasespeed(hit.gameObject));
				Gamemanger.gamemaner_ref.CountFault();
				hitdection = true;
				Gamemanger.gamemaner_ref.Passmessage("Missed Timing");
			}
		}
		if(hit.collider.tag == "Aihorse")
		{
			transform.GetChild(0).gameObject.SetActive(false);
			StartCoroutine(Decreasespeed(hit.gameObject));
			Aihorse aihorse = hit.gameObject.transform.root.GetComponent<Aihorse>();
			aihorse.fault++;
		}
	}
	//Coroutine Check incorrect jump or not
	IEnumerator Decreasespeed(GameObject horse)
	{
		yield return new WaitForSeconds(0.1f);
		Horsemoment horsemoment = horse.transform.root.GetComponent<Horsemoment>();
		horsemoment.Decreasespeed();
		yield return new WaitForSeconds(2f);
		hitdection = false;
	}

}
