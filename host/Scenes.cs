// The scene setups: each builds, in code, the plainest objects that its scene's scripts find by
// name or hold in fields (shared/SCENES.md), with blank art.
using UnityEngine;

public static partial class Scenes
{
	public static void RegisterAll()
	{
		RegisterMenuScenes();
		RegisterGameplay();
	}

	static partial void RegisterMenuScenes();
	static partial void RegisterGameplay();

	/// <summary>Blank art: an empty texture.</summary>
	static Texture2D Blank() => new Texture2D(64, 64);

	static GameObject Obj(string name, GameObject parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Obj(string name, GameObject parent, Vector3 position)
	{
		GameObject go = Obj(name, parent);
		go.transform.position = position;
		return go;
	}

	static T Control<T>(string name, GameObject parent) where T : dfControl, new() => Obj(name, parent).AddComponent<T>();

	static GameObject Sprite(string name, GameObject parent) => Control<dfSprite>(name, parent).gameObject;

	/// <summary>An immediate-mode button of the 480 x 800 layout, as the quit, pause and game-over screens hold.</summary>
	static void GuiButton(string name, string nameButton, GameObject parent, Rect rect)
	{
		var button = Obj(name, parent).AddComponent<MyCustomButtonVer5>();
		button.nameButton = nameButton;
		button.rect = rect;
		button.normalTexture = Blank();
		button.rollOverTexture = Blank();
		button.font = new Font();
	}

	static dfLabel Label(string name, GameObject parent, string text = "")
	{
		dfLabel label = Control<dfLabel>(name, parent);
		label.Text = text;
		return label;
	}

	/// <summary>A camera with the click sound and the ad receiver, as the scenes' "Camera" objects hold.</summary>
	static GameObject Camera(string name)
	{
		GameObject go = Obj(name);
		go.AddComponent<Camera>();
		go.AddComponent<AudioSource>();
		go.AddComponent<SoundClick>();
		go.AddComponent<AdService>();
		return go;
	}

	static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}
}
