// Stand-in for Unity's engine, which no registry serves: the members that the scripts call, in 2D
// (rotation about z only), with no renderer, physics or speakers. Engine.cs runs the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal Object Clone() => (Object)MemberwiseClone();

		/// <summary>
		/// Only a GameObject can be destroyed here, since a component fails the cast, unlike Unity,
		/// which also destroys single components.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			Engine.doomed.Add(((GameObject)obj, Engine.time + t));
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			int from = Engine.scene.Count;
			Transform clone = Copy(((Component)original).gameObject, null);
			clone.position = position;
			clone.eulerAngles = new Vector3(0, 0, rotation.angle);
			Engine.Wake(from);
			return clone;
		}

		static Transform Copy(GameObject original, Transform parent)
		{
			GameObject go = new GameObject(original.name);
			go.tag = original.tag;
			go.components.Clear();
			foreach (Component c in original.components)
			{
				Component k = (Component)c.Clone();
				k.gameObject = go;
				go.components.Add(k);
				if (k is Renderer r)
				{
					r.material = (Material)r.material.Clone();
				}
			}
			go.transform.children = new List<Transform>();
			go.transform.p = parent;
			parent?.children.Add(go.transform);
			foreach (Transform child in original.transform.children)
			{
				Copy(child.gameObject, go.transform);
			}
			return go.transform;
		}
	}

	public class GameObject : Object
	{
		public string tag;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.scene.Add(this);
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public Rigidbody2D rigidbody2D => (Rigidbody2D)GetComponent(typeof(Rigidbody2D));

		public static GameObject Find(string name) => Engine.scene.Find(go => go.name == name);

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Renderer renderer => gameObject.renderer;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class MonoBehaviour : Component
	{
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invoke { script = this, method = methodName, next = Engine.time + time, rate = repeatRate });
		}
	}

	public class Transform : Component
	{
		internal Transform p;
		internal List<Transform> children = new List<Transform>();
		float localAngle;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		float up => p == null ? 0 : p.angle;
		float angle => localAngle + up;

		static Vector3 Turn(Vector3 v, float degrees)
		{
			double a = degrees * Math.PI / 180;
			return new Vector3((float)(v.x * Math.Cos(a) - v.y * Math.Sin(a)), (float)(v.x * Math.Sin(a) + v.y * Math.Cos(a)), v.z);
		}

		public Vector3 position
		{
			get => p == null ? localPosition : p.position + Turn(localPosition, p.angle);
			set => localPosition = p == null ? value : Turn(value - p.position, -p.angle);
		}

		public Vector3 eulerAngles
		{
			get => new Vector3(0, 0, angle);
			set => localAngle = value.z - up;
		}

		public Quaternion rotation => new Quaternion { angle = angle };

		public Transform parent
		{
			get => p;
			set
			{
				Vector3 world = position;
				float a = angle;
				p?.children.Remove(this);
				p = value;
				p?.children.Add(this);
				position = world;
				localAngle = a - up;
			}
		}

		public void Rotate(Vector3 eulers) => localAngle += eulers.z;

		public void Translate(Vector3 translation) => position = position + Turn(translation, angle);

		public Transform Find(string name) => children.Find(c => c.gameObject.name == name);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float length = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			return length <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / length);
		}
	}

	public struct Quaternion
	{
		internal float angle;
		public static Quaternion identity;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1, 1);
	}

	public struct Rect
	{
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public class Texture : Object
	{
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1);

		/// <summary>
		/// Draws nothing in this stub, unlike Unity's GUI.DrawTexture.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image)
		{
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Screen size is fixed at 1024 by 768 here, unlike Unity, which reports the real window
		/// size.
		/// </summary>
		public static int width => 1024;
		public static int height => 768;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		public static bool anyKeyDown { get; internal set; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);

		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Application
	{
		/// <summary>
		/// loadedLevel is always 0 here. LoadLevel ignores its index and only flags the engine to
		/// rebuild the same scene at the end of the frame, unlike Unity, which loads the level with
		/// that index.
		/// </summary>
		public static int loadedLevel => 0;

		public static void LoadLevel(int index) => Engine.reload = true;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// Prints a line with the object's name instead of playing sound, unlike Unity; the tests
		/// count these lines.
		/// </summary>
		public void Play() => Console.WriteLine("sound: " + gameObject.name);
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public float gravityScale = 1;
	}

	public class Collider2D : Component
	{
	}

	public class Animator : Component
	{
		Dictionary<string, int> parameters = new Dictionary<string, int>();

		public void SetInteger(string name, int value) => parameters[name] = value;

		public int GetInteger(string name) => parameters[name];
	}
}
