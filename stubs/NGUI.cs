// Stand-in for the NGUI interface kit: small working replacements for the widgets and the
// position tween that the game's scripts use. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UIProgressBar : MonoBehaviour
{
	public float value;
}

public class UISlider : UIProgressBar
{
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

// Runs the handlers wired to it when it gets OnClick.
public class UIButton : MonoBehaviour
{
	public List<Action> onClick = new List<Action>();

	void OnClick()
	{
		foreach (Action handler in onClick)
			handler();
	}
}

// Moves localPosition from where it stood to the target over the duration, ending on it.
public class TweenPosition : MonoBehaviour
{
	public Vector3 from, to;
	public float duration;
	float elapsed;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.elapsed = 0;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.localPosition = elapsed < duration ? Vector3.Lerp(from, to, elapsed / duration) : to;
		enabled = elapsed < duration;
	}
}
