/*
 * Runs a horizontal carousel of selectable items. Each arrow press tweens every item in
 * Collections sideways by Diffrence and steps currenthorse, the index of the centred item. A
 * coroutine blocks new shifts for movespeed seconds, and the arrow buttons are shown or hidden
 * according to the index. Select and Help hand an item to the shared Ui instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Scrollbutton: MonoBehaviour {

	public List<GameObject> Collections = new List<GameObject> ();
	public int currenthorse;
	public float movespeed = 1.00f;
	public float Diffrence;
	private bool ismoving;

	public GameObject Leftbutton;
	public GameObject rightbutton;

	public bool toggle;
	public GameObject Playbutton;

	public UIToggle togglebutton;
	public Transform camera;
	// Use this for initialization
	void Start () {
		Leftbutton.SetActive (false);
	}
	public void Leftmove()
	{
		togglebutton.value = false;
		togglebutton.gameObject.SetActive (true);
		// Raising the index slides items to lower x. With three items at index 1, this moves to
		// index 2 and then hides the right button, since 2 reaches Count - 1.
		if (currenthorse < Collections.Count - 1 && !ismoving) {
			moveLeft(Diffrence);
			currenthorse++;
			StartCoroutine(Moving());
		}
		if (currenthorse >= Collections.Count - 1) {
			rightbutton.SetActive(false);
		}
		if(currenthorse >0)
		{
			Leftbutton.SetActive(true);
		}
	}
	public void Rightmove() 
	{ 
		togglebutton.value = false;
		togglebutton.gameObject.SetActive (true);
		if(currenthorse > 0 && !ismoving)
		{
			currenthorse--;
			moveRight(Diffrence);
			StartCoroutine(Moving());
		}
		if (currenthorse <= Collections.Count - 1) {
			rightbutton.SetActive(true);
		}
		if(currenthorse <= 0)
		{
			Leftbutton.SetActive(false);
		}
	}
	public void moveLeft(float gap)
	{  
		for (int i=0; i<Collections.Count; i++) 
		{
			// Only x changes, so items keep their y and z.
			TweenPosition.Begin(Collections[i],movespeed,new Vector3(Collections[i].transform.localPosition.x - gap ,Collections[i].transform.localPosition.y,Collections[i].transform.localPosition.z));
		}
	}
	public void moveRight(float gap)
	{
		for (int i=0; i<Collections.Count; i++) 
		{
			TweenPosition.Begin(Collections[i],movespeed,new Vector3(Collections[i].transform.localPosition.x + gap ,Collections[i].transform.localPosition.y,Collections[i].transform.localPosition.z));
		}
	}

	IEnumerator Moving()
	{
		ismoving = true;
		// Waiting movespeed, the tween's own duration, keeps ismoving set until the slide ends.
		yield return new WaitForSeconds (movespeed);
		ismoving = false;
	}

	public void Select()
	{
		// Ui.ui_ref is set in Ui.Start, so this needs that object to have started.
		Ui.ui_ref.Press (Collections [currenthorse]);
	}

	public void Toggle()
	{
		toggle = !toggle;
		if (toggle) {
			Playbutton.SetActive (false);
		} else {
			Playbutton.SetActive (true);
		}
	}
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	public void play()
	{
		camera.localPosition = new Vector3 (17.0f,40.0f,camera.localPosition.z);
	}

	public void Help()
	{
		Ui.ui_ref.Help (Collections [0]);
	}
}
