/*
 * Drives an AI horse's jumping. Start picks one of the three curves by horselevel and a stamina
 * refill rate from a random Horsedata entry. Prepareforjump, called by Frontdection when a hurdle
 * is ahead, samples that curve at a random time in 0–2 and writes the result to the capsule
 * height. Touching a hurdle with stamina above 0.1 starts a jump, which costs Gamemanger's jump
 * stamina and holds the Jump animator flag for one second. Horsedata and Gamemanger must already
 * have set their static references.
 */
using UnityEngine;
using System.Collections;

//[Add] Rigidbody,capsule ccollider
[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(Horsemoment))]
public class Aihorse : MonoBehaviour 
{
	Animator anim;
	public float random;
	private float jumptime;
	private float jumpheight;
	private float stamina = 1f;
	CapsuleCollider mycollider;
	public AnimationCurve Perfect = new AnimationCurve();
	public AnimationCurve Good = new AnimationCurve();
	public AnimationCurve Bad = new AnimationCurve();
	AnimationCurve Present = new AnimationCurve();
	public Horselevel horselevel;
	float currenthorsestamia;
	[HideInInspector]
	public int success;
	[HideInInspector]
	public int fault;
	void Start () 
	{
		// A stamina value of 0.6 gives 0.6/30 = 0.02 per second, so refilling the default 0.15
		// jump cost takes 7.5 seconds.
		currenthorsestamia = Horsedata.horsedata_ref.horseproperties[Random.Range(0,Horsedata.horsedata_ref.horseproperties.Length)].stamina/30;
		anim = GetComponent<Animator>();
		mycollider = GetComponent<CapsuleCollider>();
		switch (horselevel) 
		{
		case Horselevel.bad:
			Present = Bad;
			break;
		case Horselevel.Good:
			Present = Good;
			break;
		case Horselevel.Perfect:
			Present = Perfect;
			break;
		}
	}
	void Update () 
	{
		// The check runs before the addition, so stamina can end up slightly above 1 by one
		// frame's increment.
		if(stamina < 1)
		{
			stamina += currenthorsestamia*Time.deltaTime;
		}
	}
	//Function Deside whether to jump or not.
	public void Prepareforjump()
	{
		float time = Random.Range(0f, 2f);
		jumptime = time;
		jumpheight = Present.Evaluate(time);
		mycollider.height = jumpheight;
	}
	IEnumerator Jump()
	{
		stamina -= Gamemanger.gamemaner_ref.Staminascostonjump;
		anim.SetBool("Jump",true);
		yield return new WaitForSeconds(1f);
		anim.SetBool("Jump",false);
	}
	//Jumping at a fixed Timing.
	void OnTriggerEnter(Collider hit)
	{
		if(hit.collider.tag == "hurdles" && stamina>0.1f)
		{
			StartCoroutine(Jump());
			Soundmanger.soundmanger_ref.Jumpsound();
		}
	}
	//Procedural Animation
	public void Run()
	{
		anim.SetBool("Run",true);
	}
	public void Stoprun()
	{
		anim.SetBool("Run",false);
	}
	public enum Horselevel
	{
		None,
		Perfect,
		Good,
		bad
	}
}
