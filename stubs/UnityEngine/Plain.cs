// Plain stand-ins for what draws, sounds, moves or talks to a device in Unity: renderers, textures,
// animation, audio, particles, GUI, the character controller, Android calls and inspector attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's rendering, audio, animation, particle, GUI, collider and Android classes,
	/// keeping what scripts set in plain fields and lists.
	/// </summary>
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class SerializeField : Attribute { }
	public class SpaceAttribute : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public class Material : Object
	{
		public Vector2 mainTextureScale, mainTextureOffset;
		public void SetTextureScale(string propertyName, Vector2 scale) { mainTextureScale = scale; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Renderer : Component
	{
		internal bool seen;
		public bool enabled = true;
		public Material sharedMaterial = new Material();
	}

	public class Texture : Object { }
	public enum TextureFormat { DXT1 }

	public class Texture2D : Texture
	{
		public byte[] data;
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
		/// <summary>
		/// Keeps the raw bytes and ignores the size given to the constructor, whereas Unity decodes
		/// PNG or JPG data and resizes the texture.
		/// </summary>
		public void LoadImage(byte[] bytes) { data = bytes; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
	}

	public class AnimationClip : Object { }
	public class AudioClip : Object { }

	/// <summary>Keeps the clips it played; plays nothing while muted.</summary>
	public class AudioSource : Behaviour
	{
		public bool mute;
		public readonly List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) { if (!mute) played.Add(clip); }
	}

	public struct Particle
	{
		public Vector3 position;
		public Color color;
	}

	public class ParticleEmitter : Component
	{
		public int emitCount = 5;
		public Particle[] particles = new Particle[0];
		public void ClearParticles() { particles = new Particle[0]; }
		public void Emit() { particles = new Particle[emitCount]; }
	}

	public static class GUILayout
	{
		public static readonly List<string> drawn = new List<string>();
		public static void Label(string text) { drawn.Add(text); }
	}

	public class Collider : Component { }

	public class ControllerColliderHit
	{
		public Collider collider { get; internal set; }
	}

	/// <summary>Moves its object; the ground plane at y 0 holds it while the host keeps the ground.</summary>
	public class CharacterController : Collider
	{
		public static bool ground = true;
		static Collider platform;
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion)
		{
			Vector3 from = transform.position, to = from + motion;
			isGrounded = ground && motion.y < 0 && from.y >= 0 && to.y <= 0;
			if (!isGrounded)
			{
				transform.position = to;
				return;
			}
			to.y = 0;
			transform.position = to;
			if (platform == null)
			{
				var go = new GameObject("Ground") { tag = "Platform" };
				DontDestroyOnLoad(go);
				platform = go.AddComponent<Collider>();
			}
			gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = platform });
		}
	}

	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args)
		{
			// Prints the call instead of invoking the Java method as Unity does on Android.
			Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
