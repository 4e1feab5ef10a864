// Stand-in for Unity's recording parts (UnityEngine): audio, animation, particles, camera,
// renderers, materials, textures, fonts, GUITexture, GUIText and the attributes the scripts
// carry. They keep what they are told, so the host and tests can read it; nothing is heard or drawn.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Font : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
	}

	public class Renderer : Component
	{
		public Material material { get; set; } = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class AudioSource : Behaviour
	{
		public float pitch { get; set; } = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, Clamp = 1, ClampForever = 8 }

	public class Animation : Behaviour
	{
		public WrapMode wrapMode { get; set; }
		/// <summary>The clip last faded to; Stop keeps it.</summary>
		public string clip { get; private set; }
		public bool isPlaying { get; private set; }
		public void CrossFade(string animation) { clip = animation; isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; } = true;
		public void Clear() { }
		public void Stop(bool withChildren = true) { isPlaying = false; }
	}

	public struct Particle
	{
		public Vector3 position { get; set; }
	}

	public class ParticleEmitter : Component
	{
		public Particle[] particles { get; set; } = new Particle[0];
	}

	public class Camera : Behaviour
	{
		public float depth { get; set; }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture { get; set; }
		public Color color { get; set; }
		public Rect pixelInset { get; set; }
		/// <summary>The texture's rect on the screen, y up; the stand-in places it at its pixel inset.</summary>
		public Rect GetScreenRect() => pixelInset;
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; }
		public int fontSize { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type requiredType;
		public RequireComponent(Type requiredComponent) { requiredType = requiredComponent; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class TextAreaAttribute : Attribute { }
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public float fillAmount { get; set; } = 1;
	}
}
