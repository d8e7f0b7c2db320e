// Stand-in for the Unity engine's built-in components and services (Unity 4.x API): animator,
// colliders as boxes on the world axes, rigidbody, renderer, audio as printed lines, input,
// resources, application and the inspector attributes. Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// Keeps its parameters; there are no clips to play.
	public class Animator : Behaviour
	{
		Dictionary<string, float> parameters = new Dictionary<string, float>();

		public void SetBool(string name, bool value) { parameters[name] = value ? 1 : 0; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public bool GetBool(string name) { return GetFloat(name) != 0; }
		public int GetInteger(string name) { return (int)GetFloat(name); }

		public float GetFloat(string name)
		{
			float value;
			return parameters.TryGetValue(name, out value) ? value : 0;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;

		internal virtual Vector3 Size { get { return Vector3.zero; } }

		internal bool Overlaps(Collider other)
		{
			Vector3 gap = transform.position + transform.rotation * center - other.transform.position - other.transform.rotation * other.center;
			Vector3 reach = (Size + other.Size) / 2;
			return Math.Abs(gap.x) < reach.x && Math.Abs(gap.y) < reach.y && Math.Abs(gap.z) < reach.z;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		internal override Vector3 Size { get { return size; } }
	}

	// Its box: the height along y, twice the radius across.
	public class CapsuleCollider : Collider
	{
		public float height = 2, radius = 0.5f;
		internal override Vector3 Size { get { return new Vector3(2 * radius, height, 2 * radius); } }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		// A force over one physics step on a mass of 1.
		public void AddForce(Vector3 force)
		{
			if (!isKinematic)
				velocity += force * Engine.Step;
		}
	}

	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			if (enabled)
				Console.WriteLine("Sound: " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Resources
	{
		// One asset per file in the game's Resources/<path> folder, named after the file.
		public static T[] LoadAll<T>(string path) where T : Object, new()
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (!Directory.Exists(folder))
				return new T[0];
			return Directory.GetFiles(folder).OrderBy(f => f).Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loadedLevel; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
			Console.WriteLine("Loading scene " + index);
		}

		public static void Quit()
		{
			Engine.Quitting = true;
		}

		// There is no browser here.
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.down.Contains(key);
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	// There is no Scene view: nothing is drawn.
	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type required;
		public RequireComponent(Type required) { this.required = required; }
	}

	public class HideInInspector : Attribute
	{
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	public class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}
}
