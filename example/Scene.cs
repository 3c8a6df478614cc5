// Does the Unity player's part: builds the scene that the scripts look up by name, runs it at 60 frames
// a second, makes each key pressed the next frame's Input.anyKeyDown, and quits on Ctrl+C.
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Loops until the process is killed. Each pass folds every waiting console key into one flag
	/// and advances the engine one fixed step. Every 60th pass it prints a status line, about once
	/// a second.
	/// </summary>
	public static void Main()
	{
		Engine.Load(Build);
		Stopwatch clock = Stopwatch.StartNew();
		for (int frame = 1; ; frame++)
		{
			bool key = false;
			// Several keys pressed within one frame count as a single press. Passing true to
			// ReadKey stops them echoing into the printed output.
			while (Console.KeyAvailable)
			{
				Console.ReadKey(true);
				key = true;
			}
			// The step is a fixed sixtieth of a second, not the measured time, so the game moves
			// the same amount each frame however late the frame runs.
			Engine.Frame(1f / 60, key);
			if (frame % 60 == 0)
			{
				string line = "Score: " + Text("Score");
				// The man's line is printed only while the speech bubble's alpha is above zero,
				// that is, while the bubble shows.
				if (((SpriteRenderer)GameObject.Find("Speech_01").GetComponent(typeof(SpriteRenderer))).color.a > 0)
				{
					line += "   Man: " + Text("Speech_Text");
				}
				if (EarthScript.Dead)
				{
					line += "   " + Text("DeathScoreText");
				}
				Console.WriteLine(line);
			}
			// Each frame is due frame × 1000 / 60 ms after start: frame 3 is due at 50 ms, so at
			// 42 ms elapsed the loop sleeps 8 ms. A late frame gives a negative wait, clamped to
			// 0, so it runs at once and later frames catch up.
			Thread.Sleep(Math.Max(0, (int)(frame * 1000 / 60 - clock.ElapsedMilliseconds)));
		}
	}

	/// <summary>
	/// Throws NullReferenceException when no scene object has this name, because Find then gives
	/// null.
	/// </summary>
	public static string Text(string name) => ((TextMesh)GameObject.Find(name).GetComponent(typeof(TextMesh))).text;

	/// <summary>
	/// The GameObject constructor already puts the new object in the scene. The parent is set
	/// before the position, so the position is taken as a world position under that parent.
	/// </summary>
	static GameObject Make(string name, float x, float y, Transform parent, params Type[] parts)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0);
		foreach (Type part in parts)
		{
			go.AddComponent(part);
		}
		return go;
	}

	/// <summary>
	/// Engine.Load calls this at start and again on each level reload, so it has to build every
	/// object from nothing.
	/// </summary>
	public static void Build()
	{
		GameObject animal = Make("Animal", 0, 0, null, typeof(AnimalScript), typeof(Collider2D), typeof(Rigidbody2D));
		Make("Quad", 0, 0, animal.transform, typeof(Renderer));
		animal.rigidbody2D.isKinematic = true;
		AnimalScript animalScript = (AnimalScript)animal.GetComponent(typeof(AnimalScript));
		// Each public Texture field gets a texture named after the field, so the texture a script
		// picks can be told apart by its name.
		foreach (FieldInfo field in typeof(AnimalScript).GetFields())
		{
			if (field.FieldType == typeof(Texture))
			{
				field.SetValue(animalScript, new Texture { name = field.Name });
			}
		}
		GameObject oneUp = Make("OneUp", 0, 0, null, typeof(TextMesh), typeof(OneUpScript));
		((TextMesh)oneUp.GetComponent(typeof(TextMesh))).text = "+1";
		animalScript.OneUp = Engine.Prefab(oneUp);

		EarthScript earth = (EarthScript)Make("Earth", 0, -8, null, typeof(EarthScript)).GetComponent(typeof(EarthScript));
		earth.Animal = Engine.Prefab(animal);
		earth.Flora = Engine.Prefab(Make("Flora", 0, 0, null, typeof(FloraScript)));
		earth.Cloud = Engine.Prefab(Make("Cloud", 0, 0, null, typeof(CloudScript)));

		GameObject man = Make("Man", 0, 1.4f, null, typeof(ManScript), typeof(Collider2D));
		man.tag = "Man";
		Make("Quad", 0, 1.4f, man.transform, typeof(Animator));
		CameraScript camera = (CameraScript)Make("Main Camera", 0, 2.38f, null, typeof(CameraScript)).GetComponent(typeof(CameraScript));
		// Set again because Make always places objects at z 0, and the camera needs z -10.
		camera.transform.position = new Vector3(0, 2.38f, -10);
		camera.Tex1 = new Texture();
		camera.Tex2 = new Texture();

		Make("BackGround", 0, 0, null, typeof(Renderer));
		Make("Speech_01", 0, 0, null, typeof(SpriteRenderer));
		foreach (string name in new[] { "Speech_Text", "Score", "DeathScoreText" })
		{
			Make(name, 0, 0, null, typeof(TextMesh));
		}
		Make("PreGameStuff", 0, 0, null);
		Make("InGameStuff", 10, 0, null);
		Make("DeadGameStuff", 0, 0, null);
		foreach (string name in new[] { "Music", "Kick", "ManHurt", "AnimalHurt_01", "AnimalHurt_02", "AnimalHurt_03", "AnimalHurt_04", "AnimalHurt_05" })
		{
			Make(name, 0, 0, null, typeof(AudioSource));
		}
	}
}
