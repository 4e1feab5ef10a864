// Stand-in for the Daikon Forge GUI package: the controls the scripts use, their mouse and touch
// events bubbling up the hierarchy, event bindings, the tabstrip's tab selection, and dfTweenComponent<T>, the
// base of the game's tweens. Nothing is drawn; the controls keep their values.
using System;
using System.Reflection;
using UnityEngine;

public class dfMouseEventArgs
{
	public dfControl Source { get; }
	public dfMouseEventArgs(dfControl source) { Source = source; }
}

public class dfTouchEventArgs : dfMouseEventArgs
{
	public dfTouchEventArgs(dfControl source) : base(source) { }
}

public class dfFont
{
	public int FontSize { get; set; } = 20;
}

public class dfControl : MonoBehaviour
{
	public Vector3 RelativePosition { get; set; }
	public Vector2 Size { get; set; }
	public int ZOrder { get; set; }
	public bool IsEnabled { get; set; } = true;
	public float Opacity { get; set; } = 1;
	public Color32 Color { get; set; } = new Color32(255, 255, 255, 255);

	public void Click() => Raise("OnClick", new dfMouseEventArgs(this));
	public void MouseDown() => Raise("OnMouseDown", new dfMouseEventArgs(this));
	public void MouseUp() => Raise("OnMouseUp", new dfMouseEventArgs(this));
	public void Touch() => Raise("OnMultiTouch", new dfTouchEventArgs(this));

	/// <summary>The event goes to the scripts of this control's object, then of each ancestor's; a disabled control gets none.</summary>
	void Raise(string handler, dfMouseEventArgs args)
	{
		if (!IsEnabled || !gameObject.activeInHierarchy) return;
		for (Transform t = transform; t != null; t = t.parent)
			EngineDriver.SendEvent(t.gameObject, handler, this, args);
		foreach (dfEventBinding binding in gameObject.GetComponents<dfEventBinding>())
			if ("On" + binding.EventName == handler && binding.Target != null) binding.Target.gameObject.SendMessage(binding.MethodName);
	}
}

/// <summary>Calls a method of the target's object, with no argument, when the control on this object raises the event (e.g. "MouseDown").</summary>
public class dfEventBinding : MonoBehaviour
{
	public string EventName;
	public Component Target;
	public string MethodName;
}

public class dfLabel : dfControl
{
	public string Text { get; set; } = "";
	public dfFont Font { get; set; } = new dfFont();
}

public class dfSpriteInfo
{
	public Vector2 sizeInPixels { get; set; }
}

public class dfSprite : dfControl
{
	public string SpriteName { get; set; } = "";
	public float FillAmount { get; set; } = 1;
	/// <summary>The art is blank, so each sprite is taken to be the size the control already has.</summary>
	public dfSpriteInfo SpriteInfo => new dfSpriteInfo { sizeInPixels = Size };
}

public class dfButton : dfControl
{
	public string Text { get; set; } = "";
}

public class dfPanel : dfControl { }

/// <summary>Selects the tab, one of its child controls, that is clicked.</summary>
public class dfTabstrip : dfControl
{
	public int SelectedIndex { get; set; }

	void OnClick(dfControl control, dfMouseEventArgs args)
	{
		int index = 0;
		foreach (Transform child in transform)
		{
			if (child.GetComponent<dfControl>() == null) continue;
			if (child == control.transform) { SelectedIndex = index; return; }
			index++;
		}
	}
}

/// <summary>
/// Runs a tween over Length seconds, each frame setting the member MemberName of Target to
/// evaluate(StartValue, EndValue, t).
/// </summary>
public abstract class dfTweenComponent<T> : dfTweenPlayableBase
{
	public Component Target;
	public string MemberName;
	public T StartValue, EndValue;
	public float Length = 1;
	float elapsed;
	bool playing;

	public override string TweenName { get; set; }
	public override bool IsPlaying => playing;

	public abstract T offset(T lhs, T rhs);
	public abstract T evaluate(T startValue, T endValue, float time);

	protected static float Lerp(float startValue, float endValue, float time) => startValue + (endValue - startValue) * time;

	public override void Play()
	{
		elapsed = 0;
		playing = true;
		Apply(StartValue);
	}

	public override void Stop() { playing = false; }

	public override void Reset()
	{
		playing = false;
		elapsed = 0;
		Apply(StartValue);
	}

	void Update()
	{
		if (!playing) return;
		elapsed += Time.deltaTime;
		float t = Length <= 0 ? 1 : Math.Min(1, elapsed / Length);
		Apply(evaluate(StartValue, EndValue, t));
		if (t >= 1) playing = false;
	}

	void Apply(T value)
	{
		if (Target == null || MemberName == null) return;
		Type type = Target.GetType();
		PropertyInfo p = type.GetProperty(MemberName);
		if (p != null) p.SetValue(Target, value);
		else type.GetField(MemberName)?.SetValue(Target, value);
	}
}
