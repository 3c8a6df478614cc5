/*
 * xUnit builds a new instance for each fact, so the constructor reloads the scene and points the
 * console at a fresh buffer before every test. Tests then call Engine.Frame directly at 1/60 s,
 * passing true for a frame with a key press. They check results through object lookups, component
 * fields and the scripts' public static fields. Sounds are counted from the lines AudioSource.Play
 * writes into that buffer.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Plays the example's scene through the stand-in engine, a frame at a time; one class, so that the
// engine's and the scripts' static state is never shared by tests running at once.
public class GameTests
{
	/// <summary>
	/// Collects all console output from the constructor on, including the sound lines that Count
	/// searches.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		Engine.Load(Scene.Build);
	}

	static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Engine.Frame(1f / 60, false);
		}
	}

	static void Key() => Engine.Frame(1f / 60, true);

	/// <summary>
	/// Fails after 3600 frames, which is 60 seconds of game time. The condition is checked before
	/// each frame, so a condition that already holds runs no frames.
	/// </summary>
	static void Until(Func<bool> done)
	{
		for (int i = 0; !done(); i++)
		{
			Assert.True(i < 60 * 60, "timed out");
			Run(1);
		}
	}

	/// <summary>
	/// Prefab templates were taken out of the scene, so only live copies are counted.
	/// </summary>
	static GameObject[] All<T>() => Engine.scene.Where(go => go.GetComponent(typeof(T)) != null).ToArray();

	static Transform Find(string name) => GameObject.Find(name).transform;

	/// <summary>
	/// The pattern matches as a prefix, so "AnimalHurt_0" counts all five hurt sounds.
	/// </summary>
	int Count(string sound) => Regex.Matches(output.ToString(), "sound: " + sound).Count;

	[Fact]
	public void AnimalsSpawnUnderTheEarthOnceAKeyStartsTheGame()
	{
		Run(60 * 3);
		Assert.Empty(All<AnimalScript>());
		Color tint = GameObject.Find("BackGround").renderer.material.color;
		Assert.Equal((0.98f, 0.98f, 1f), (tint.r, tint.g, tint.b));
		Key();
		Until(() => All<AnimalScript>().Any());
		Transform animal = All<AnimalScript>().Single().transform;
		Assert.Same(Find("Earth"), animal.parent);
		Assert.InRange(animal.position.x, 9.3f, 9.5f);
		Assert.InRange(animal.position.y, -8.1f, -7.9f);
		// Engine.Wake only runs Awake and queues the new animal. Its Main and Start run during the
		// next Frame, so the texture is checked after one more frame.
		Run(1);
		string[] textures = typeof(AnimalScript).GetFields().Where(f => f.FieldType == typeof(Texture)).Select(f => f.Name).ToArray();
		Assert.Contains(animal.Find("Quad").renderer.material.mainTexture.name, textures);
		Assert.Equal(1f, GameObject.Find("BackGround").renderer.material.color.r);
	}

	float Spin()
	{
		float before = Find("Earth").eulerAngles.z;
		Run(60);
		return Find("Earth").eulerAngles.z - before;
	}

	[Fact]
	public void TheEarthSpeedsUpAndTheSignsScrollOnceTheGameRuns()
	{
		float pregame = Spin();
		Key();
		Run(60 * 2);
		Assert.True(Spin() > pregame + 1);
		Assert.True(Find("PreGameStuff").position.x < -50);
		Assert.InRange(Find("InGameStuff").position.x, -1f, 0.1f);
	}

	static int Mode() => ((Animator)Find("Man").Find("Quad").GetComponent(typeof(Animator))).GetInteger("HumanMode");

	[Fact]
	public void AKeyKicksForThirtyTicksThenCoolsDown()
	{
		// Counting this key as frame 1: the key at frame 32 plays no second kick. The mode is 2 at
		// frame 49 and 1 at frame 51. A key at frame 52 still plays no kick, and the one at frame
		// 65 does.
		Key();
		Run(30);
		Key();
		Assert.Equal(1, Count("Kick"));
		Assert.Equal(2, Mode());
		Run(17);
		Assert.Equal(2, Mode());
		Run(2);
		Assert.Equal(1, Mode());
		Key();
		Assert.Equal(1, Count("Kick"));
		Run(12);
		Key();
		Assert.Equal(2, Count("Kick"));
	}

	[Fact]
	public void KickingAnAnimalScoresAndSendsItFlying()
	{
		Key();
		while (EarthScript.Score == 0)
		{
			Assert.False(EarthScript.Dead);
			// Keys are pressed only on frames when an animal is between x 0 and 1.3, just right of
			// the man at x 0, so the kick can land.
			Engine.Frame(1f / 60, All<AnimalScript>().Any(a => a.transform.position.x > 0 && a.transform.position.x < 1.3f));
		}
		// Single also asserts that exactly one animal has stopped being kinematic.
		GameObject animal = All<AnimalScript>().Single(a => !a.rigidbody2D.isKinematic);
		Assert.Equal(5, animal.rigidbody2D.gravityScale);
		Assert.Equal(10, CameraScript.RumbleCount);
		Assert.Equal(0.2f, EarthScript.ScoreScale);
		Assert.Equal(1, Count("AnimalHurt_0"));
		Transform oneUp = All<OneUpScript>().Single().transform;
		Assert.Equal(animal.transform.position.y, oneUp.position.y);
		Run(1);
		Assert.Equal("1", Scene.Text("Score"));
		Assert.True(Find("Score").localScale.x > 0.15f);
		Run(60);
		Assert.True(Find("Score").localScale.x <= 0.11f);
		Assert.True(oneUp.position.y > animal.transform.position.y + 3);
		Assert.True(((TextMesh)oneUp.GetComponent(typeof(TextMesh))).color.a < 1);
		// Counting frames after the score changed, the kicked animal is still in the scene after
		// 111 frames and gone after 123.
		Run(50);
		Assert.Contains(animal, Engine.scene);
		Run(12);
		Assert.DoesNotContain(animal, Engine.scene);
	}

	[Fact]
	public void AnAnimalReachingTheManKillsHimAndALaterKeyRestarts()
	{
		Key();
		// Setting the score directly gives the death text a known value to check.
		EarthScript.Score = 3;
		Until(() => EarthScript.Dead);
		Run(60);
		Assert.Equal(1, Count("ManHurt"));
		Assert.Equal("Final score: 3", Scene.Text("DeathScoreText"));
		Assert.Equal(-900, Find("InGameStuff").position.x);
		Assert.Equal(0, Find("DeadGameStuff").position.y);
		// This key, 60 frames after death, does not restart the game. The key after 150 frames
		// does, and the reload rebuilds the scene with a score of 0.
		Key();
		Run(90);
		Assert.True(EarthScript.Dead);
		Key();
		Run(2);
		Assert.Equal(2, Count("Music"));
		Assert.True(EarthScript.PreGame && !EarthScript.Dead);
		Assert.Equal("0", Scene.Text("Score"));
	}

	static float Bubble() => ((SpriteRenderer)GameObject.Find("Speech_01").GetComponent(typeof(SpriteRenderer))).color.a;

	[Fact]
	public void TheManSaysOneOfHisLinesThenItFades()
	{
		Key();
		ManScript.Attacking = true;
		Until(() => Scene.Text("Speech_Text") != null);
		EarthScript earth = (EarthScript)GameObject.Find("Earth").GetComponent(typeof(EarthScript));
		// Picks the private instance fields named "String" plus two characters and checks that the
		// shown line is one of their values.
		FieldInfo[] lines = typeof(EarthScript).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.Name.Length == 7 && f.Name.StartsWith("String")).ToArray();
		Assert.Equal(12, lines.Length);
		Assert.Contains(Scene.Text("Speech_Text"), lines.Select(f => f.GetValue(earth)));
		Assert.Equal(40, Bubble());
		Run(60 * 2);
		Assert.InRange(Bubble(), 1, 39);
		Run(150);
		Assert.Equal(0, Bubble());
	}

	[Fact]
	public void FloraAndCloudsTakeRandomScalesAndGoBelowTheEarth()
	{
		Key();
		Run(30);
		GameObject[] first = { All<AnimalScript>()[0], All<FloraScript>()[0], All<CloudScript>()[0] };
		Run(60 * 12);
		Assert.All(first, go => Assert.DoesNotContain(go, Engine.scene));
		Assert.All(All<FloraScript>(), go => Assert.InRange(go.transform.localScale.x, 0.01f, 0.1f));
		Assert.All(All<CloudScript>(), go => Assert.InRange(go.transform.localScale.x, 0.09f, 0.3f));
		// Earth sits at y -8, so -9 is a floor just below its centre.
		Assert.All(All<AnimalScript>().Concat(All<FloraScript>()).Concat(All<CloudScript>()), go => Assert.True(go.transform.position.y >= -9));
	}
}
