// Stand-in for the Unity player's frame loop: loads a scene from a builder, then each frame runs the
// scripts' messages and InvokeRepeating timers, 2D triggers, delayed destroys and level loads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invoke
		{
			public MonoBehaviour script;
			public string method;
			public double next;
			public float rate;
		}

		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Invoke> invokes = new List<Invoke>();
		internal static List<(GameObject go, double at)> doomed = new List<(GameObject, double)>();
		internal static double time;
		internal static bool reload;
		static List<MonoBehaviour> fresh = new List<MonoBehaviour>();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
		static Action builder;

		public static void Load(Action build)
		{
			builder = build;
			scene.Clear();
			invokes.Clear();
			doomed.Clear();
			fresh.Clear();
			touching.Clear();
			build();
			Wake(0);
		}

		// Takes a built object and its children out of the scene, to be instantiated later.
		public static Transform Prefab(GameObject go)
		{
			Remove(go);
			return go.transform;
		}

		internal static void Wake(int from)
		{
			foreach (MonoBehaviour m in Scripts(scene.Skip(from)))
			{
				Send(m, "Awake");
				fresh.Add(m);
			}
		}

		public static void Frame(float deltaTime, bool anyKeyDown)
		{
			Time.deltaTime = deltaTime;
			Input.anyKeyDown = anyKeyDown;
			time += deltaTime;
			foreach (Invoke i in invokes.ToArray())
			{
				for (; i.next <= time; i.next += i.rate)
				{
					Send(i.script, i.method);
				}
			}
			foreach (MonoBehaviour m in fresh.ToArray())
			{
				fresh.Remove(m);
				if (scene.Contains(m.gameObject))
				{
					Send(m, "Main");
					Send(m, "Start");
				}
			}
			foreach (MonoBehaviour m in Scripts(scene))
			{
				Send(m, "Update");
			}
			GameObject[] bodies = scene.Where(go => go.GetComponent(typeof(Collider2D)) != null).ToArray();
			for (int i = 0; i < bodies.Length; i++)
			{
				for (int j = i + 1; j < bodies.Length; j++)
				{
					Vector3 d = bodies[i].transform.position - bodies[j].transform.position;
					// Two objects with a Collider2D touch here when their centres are under 1 unit
					// apart in x and y, whatever the colliders' size or shape, unlike Unity, which
					// tests the colliders' shapes.
					if (d.x * d.x + d.y * d.y >= 1)
					{
						touching.Remove((bodies[i], bodies[j]));
					}
					else if (touching.Add((bodies[i], bodies[j])))
					{
						Touch(bodies[i], bodies[j]);
						Touch(bodies[j], bodies[i]);
					}
				}
			}
			foreach (MonoBehaviour m in Scripts(scene))
			{
				Send(m, "OnGUI");
			}
			foreach ((GameObject go, double at) d in doomed.ToArray())
			{
				if (d.at <= time)
				{
					doomed.Remove(d);
					d.go.transform.p?.children.Remove(d.go.transform);
					Remove(d.go);
				}
			}
			if (reload)
			{
				reload = false;
				Load(builder);
			}
		}

		static MonoBehaviour[] Scripts(IEnumerable<GameObject> objects) => objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();

		static void Send(MonoBehaviour m, string message, params object[] args)
		{
			// GetMethod finds only public methods, so a private Update or Start is never called
			// here, unlike Unity, which also calls private message methods.
			m.GetType().GetMethod(message)?.Invoke(m, args);
		}

		static void Touch(GameObject go, GameObject other)
		{
			foreach (MonoBehaviour m in Scripts(new[] { go }))
			{
				Send(m, "OnTriggerEnter2D", other.GetComponent(typeof(Collider2D)));
			}
		}

		static void Remove(GameObject go)
		{
			scene.Remove(go);
			invokes.RemoveAll(i => i.script.gameObject == go);
			foreach (Transform child in go.transform.children.ToArray())
			{
				Remove(child.gameObject);
			}
		}
	}
}
