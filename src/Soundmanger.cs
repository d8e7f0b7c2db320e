/*
 * Static sound hub. It plays the jump and countdown clips as one-shots on this object's
 * AudioSource. It keeps mysource1 and mysource2 disabled for the first 3.4 seconds after Start,
 * and Gamemanger disables them again when the race ends.
 */
using UnityEngine;
using System.Collections;

public class Soundmanger : MonoBehaviour {
	public static Soundmanger soundmanger_ref;
	public AudioClip Horsejumpsound;
	public AudioClip timercilp;
	public AudioSource mysource1;
	public AudioSource mysource2;
	void Start () 
	{
		soundmanger_ref = this;
		Disablesound();
		StartCoroutine(Startsound());
	}
	public void Jumpsound()
	{
		audio.PlayOneShot(Horsejumpsound);
	}
	IEnumerator Startsound()
	{
		yield return new WaitForSeconds(3.4f);
		Enablesound();
	}
	public void Disablesound()
	{
		mysource1.enabled = false;
		mysource2.enabled = false;
	}
	public void Enablesound()
	{
		mysource1.enabled = true;
		mysource2.enabled = true;
	}
	public  void Timerclick()
	{
		audio.PlayOneShot(timercilp);
	}
}
