/*
 * Abstract base for playable tweens: subclasses supply the name, playing state, Play, Stop and
 * Reset, while Enable and Disable only toggle the component.
 */
using UnityEngine;

public abstract class dfTweenPlayableBase : MonoBehaviour
{
	#region Abstract members

	public abstract string TweenName { get; set; }

	public abstract bool IsPlaying { get; }

	public abstract void Play();

	public abstract void Stop();

	public abstract void Reset();

	#endregion

	// Convenience method for enabling the component
	public void Enable()
	{
		enabled = true;
	}

	// Convenience method for disabling the component
	public void Disable()
	{
		enabled = false;
	}

	public override string ToString()
	{
		// Prefixes the default text with the tween name.
		return TweenName + " - " + base.ToString();
	}

}
