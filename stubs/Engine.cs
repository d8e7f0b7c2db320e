// Stand-in for the Unity engine's player loop (Unity 4.x): not the engine, only what runs the
// game's scripts headless, in one loop with a fixed time step. The host registers the build's
// scenes, loads one, runs it for some seconds and presses keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 0.02f;
		public static readonly List<Action> Scenes = new List<Action>();
		public static bool Quitting;
		internal static int loadedLevel, pendingLevel = -1, frame;
		internal static double clock;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static List<(Object target, double at)> doomed = new List<(Object, double)>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
			public int frame;
		}

		// Builds the scene registered for this build index in place of the current one.
		public static void Load(int level)
		{
			foreach (GameObject go in objects)
				go.destroyed = true;
			objects.Clear();
			components.Clear();
			routines.Clear();
			touching.Clear();
			doomed.Clear();
			Quitting = false;
			pendingLevel = -1;
			loadedLevel = level;
			Scenes[level]();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Step) && !Quitting; i++)
				Frame();
		}

		// The key is down in the next frame.
		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		static void Frame()
		{
			frame++;
			down = pressed;
			pressed = new HashSet<KeyCode>();
			// Each frame advances by the fixed Step of 0.02 s scaled by Time.timeScale, unlike
			// Unity, which measures real frame time; Run(1) is therefore 50 frames.
			Time.deltaTime = Step * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			foreach (Component c in components.ToArray())
			{
				if (Live(c) && !c.started)
				{
					c.started = true;
					Call(c, "Start");
				}
			}
			foreach (Component c in components.ToArray())
				if (Live(c) && c.started)
					Call(c, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (r.frame < frame && clock >= r.until - 1e-6)
					Advance(r);
			}
			Physics();
			foreach (var d in doomed.Where(d => d.at <= clock).ToList())
			{
				doomed.Remove(d);
				Remove(d.target);
			}
			if (pendingLevel >= 0)
				Load(pendingLevel);
		}

		static bool Live(Component c)
		{
			return !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled);
		}

		static void Physics()
		{
			foreach (Rigidbody body in components.OfType<Rigidbody>().Where(b => !b.isKinematic && Live(b)))
				body.transform.position += body.velocity * Time.deltaTime;
			Collider[] live = components.OfType<Collider>().Where(Live).ToArray();
			var entered = new List<(Collider, Collider)>();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Length; i++)
			{
				for (int j = i + 1; j < live.Length; j++)
				{
					Collider a = live[i], b = live[j];
					// Any pair is tested when either side is a trigger, with no Rigidbody needed,
					// unlike Unity, where trigger messages need a Rigidbody on one of the two.
					// Only OnTriggerEnter is ever sent here, never OnTriggerStay or OnTriggerExit.
					if ((a.isTrigger || b.isTrigger) && a.Overlaps(b))
					{
						now.Add((a, b));
						if (!touching.Contains((a, b)))
							entered.Add((a, b));
					}
				}
			}
			touching = now;
			foreach (var (a, b) in entered)
			{
				a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
				{
					routines.Remove(r);
					return;
				}
			}
			catch (Exception e)
			{
				routines.Remove(r);
				Report(e, r.owner);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = clock + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
		}

		internal static void Destroy(Object target, float delay)
		{
			doomed.Add((target, clock + delay));
		}

		static void Remove(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null)
			{
				Component c = (Component)target;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray())
				Remove(child.gameObject);
			go.transform.parent = null;
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				components.Remove(c);
			}
		}

		// Calls the method of that name, whatever its access; an exception is printed and the
		// frame goes on. Returns whether the target has such a method.
		internal static bool Call(object target, string name, params object[] args)
		{
			MethodInfo m = Find(target.GetType(), name, args.Length);
			if (m == null)
				return false;
			try
			{
				m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException, target);
			}
			return true;
		}

		static void Report(Exception e, object target)
		{
			Console.WriteLine(e.GetType().Name + " in " + target.GetType().Name + ": " + e.Message);
		}

		internal static MethodInfo Find(Type type, string name, int count)
		{
			var key = (type, name, count);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == count);
				methods[key] = m;
			}
			return m;
		}
	}
}
