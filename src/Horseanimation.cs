/*
 * Keeps switching the Animator's Random parameter between 0 and 2.
 */
using UnityEngine;
using System.Collections;

public class Horseanimation : MonoBehaviour 
{
	Animator anim;
	void Start () 
	{
		anim = GetComponent<Animator>();
		StartCoroutine(Changeanimation());
	}
	IEnumerator Changeanimation()
	{
		anim.SetInteger("Random",Random.Range(0,3));
		// On ints, Random.Range(2,3) always returns 2, so the switch happens every two seconds.
		yield return new WaitForSeconds(Random.Range(2,3));
		StartCoroutine(Changeanimation());
	}

}
