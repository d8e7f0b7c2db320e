/*
 * Player counterpart of the AI jump logic: applies the menu-selected horse and jockey materials,
 * copies Stamina into the progress bar each frame and refills it at Ui.horsestamina per second
 * while below 1. DoJump plays the one-second Jump animation and sound only when stamina exceeds
 * 0.1 and the game is not paused.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Horsemoment))]
public class HorseControl : MonoBehaviour 
{
	Animator anim;
	public Horsemoment horsemoment;
	public float Stamina = 1f;
	public UIProgressBar StaminaBar;
	Vector3 lastpos;
	
	void Start () 
	{
		// The materials are swapped only when both a horse and a jockey are selected; otherwise
		// the prefab's own materials stay.
		if (Ui.SelectedHorse && Ui.SelectedJockey != null) 
		{
			transform.FindChild("Arab_HorseB1").renderer.material = Ui.SelectedHorse;
			transform.FindChild("Jokey").renderer.material = Ui.SelectedJockey;
		}
		anim = GetComponent<Animator>();
		horsemoment=GetComponent<Horsemoment>();
		anim.SetBool("Run",false);
	}
	void Update()
	{
		StaminaBar.value = Stamina;
		if(Stamina < 1)
		{
			Stamina += Ui.horsestamina*Time.deltaTime;
		}
	}
	//Perform Horse Jump animation  and sound
	public void DoJump()
	{
		if(Stamina > 0.1f && !Gamemanger.gamemaner_ref.pause)
		{
			StartCoroutine(Jump());
			Soundmanger.soundmanger_ref.Jumpsound();
		}
	}

	IEnumerator Jump()
	{
		Stamina -= Gamemanger.gamemaner_ref.Staminascostonjump;
		anim.SetBool("Jump",true);
		yield return new WaitForSeconds(1f);
		anim.SetBool("Jump",false);
	}
	//Procedural control
	public void Run()
	{
		anim.SetBool("Run",true);
	}
	public void Stoprun()
	{
		anim.SetBool("Run",false);
	}
}
