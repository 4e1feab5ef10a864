// Stand-ins for two effect packages: AutoFade, which fades out, loads a level and fades in (the
// fade itself is not drawn), and CFX3_Demo_Translate, an empty behaviour.
using UnityEngine;

public class AutoFade : MonoBehaviour
{
	static AutoFade current;
	string level;
	float fadeOut, fadeIn, time;
	bool loaded;

	/// <summary>A request made while a fade runs is ignored.</summary>
	public static void LoadLevel(string name, float fadeOutTime, float fadeInTime, Color color)
	{
		if (current != null) return;
		var go = new GameObject("AutoFade");
		DontDestroyOnLoad(go);
		current = go.AddComponent<AutoFade>();
		current.level = name;
		current.fadeOut = fadeOutTime;
		current.fadeIn = fadeInTime;
	}

	void Update()
	{
		time += Time.unscaledDeltaTime;
		if (!loaded && time >= fadeOut)
		{
			loaded = true;
			time = 0;
			Application.LoadLevel(level);
		}
		else if (loaded && time >= fadeIn)
		{
			current = null;
			Destroy(gameObject);
		}
	}
}

public class CFX3_Demo_Translate : MonoBehaviour { }
