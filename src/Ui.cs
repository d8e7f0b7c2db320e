/*
 * Keeps the chosen item's materials and slider stats in static fields, which stay set across the
 * scene load that Press starts. Start publishes this instance as ui_ref.
 */
using UnityEngine;

public class Ui : MonoBehaviour 
{
	public static Material SelectedHorse;
	public static Material SelectedJockey;
	public UISlider[] Horseproperties;
	public static float horsespeed;
	public static float horsestamina;
	public static Ui ui_ref;
	// Use this for initialization
	void Start () {
		ui_ref = this;
	}
	public void Press(GameObject horse)
	{
		SelectedHorse = horse.transform.FindChild("Arab_HorseB1").renderer.material;
		SelectedJockey = horse.transform.FindChild ("Jokey").renderer.material;
		Horseproperties = horse.transform.GetComponentsInChildren<UISlider> ();
		horsespeed = Horseproperties [0].value;
		// Sliders come in child order, and the second is scaled, so a value of 0.7 gives 0.02.
		horsestamina = Horseproperties [1].value / 35.0f;
		Application.LoadLevel (Application.loadedLevel + 1);

	}
	public void Help(GameObject horse)
	{
		Application.LoadLevel (3);
	}
}
