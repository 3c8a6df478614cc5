/*
 * Drives the whole round: it turns the Earth, which the spawned animals, plants and clouds ride,
 * and moves the pre-game, in-game and death screens. It does this by two static flags, PreGame and
 * Dead, that ManScript and AnimalScript also read or set. Timers scheduled in Main spawn objects,
 * raise GameSpeed, shrink the score pulse, count down the restart delay and pick random speech
 * comments. Update applies their results to the scene each frame. A key press leaves the pre-game
 * state, and after death and a short delay another key reloads the scene.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class EarthScript : MonoBehaviour
{
	[NonSerialized]
	public static bool Dead;

	[NonSerialized]
	public static bool PreGame;

	private int SpawnNum;

	private int FloraSeed;

	private int CloudSeed;

	[NonSerialized]
	public static int CommentAlpha;

	private int RestartReady;

	private string MainString;

	private string StringA;

	private string StringB;

	private string StringC;

	private string StringD;

	private string StringE;

	private string StringF;

	private string StringG;

	private string StringH;

	private string StringI;

	private string StringJ;

	private string StringK;

	private string StringL;

	private int RandCom;

	public Transform Animal;

	public Transform Flora;

	public Transform Cloud;

	public GUIStyle DeadTextStyle;

	private int GameSpeed;

	[NonSerialized]
	public static int Score;

	[NonSerialized]
	public static float ScoreScale;

	private int ComCounter;

	public EarthScript()
	{
		// Twelve lines for the speech bubble, picked at random by Commenting.
		StringA = "Come at me Bro !!";
		StringB = "Alex Doe made this game !!";
		StringC = "Sam Roe made the music !!";
		StringD = "Bro! Who are the real bad guys ?!";
		StringE = "What's a holocene ?";
		StringF = "When do I level up ?";
		StringG = "What a fun game !!";
		StringH = "I better give to WWF after this...";
		StringI = "I wanna fight a dinosaur !!";
		StringJ = "?!";
		StringK = "I need a health potion !!";
		StringL = "You just got kickstinct !!";
	}

	public virtual void Start()
	{
		// Static fields outlive a scene reload, so the shared flags and counters are reset here
		// for each new round.
		RestartReady = 20;
		Score = 0;
		// Starting the countdowns at 1 makes each spawner fire on its first tick; for animals that
		// is the first tick after PreGame ends.
		SpawnNum = 1;
		FloraSeed = 1;
		CloudSeed = 1;
		Dead = false;
		PreGame = true;
		GameSpeed = 20;
		ScoreScale = 0.1f;
		GameObject.Find("Music").audio.Play();
		CommentAlpha = 0;
		// Counted in Commenting ticks of 0.1 seconds, so the first comment appears 5 to about 30
		// seconds into play.
		ComCounter = UnityEngine.Random.Range(50, 300);
	}

	public virtual void Update()
	{
		if (PreGame && !Dead)
		{
			GameObject.Find("BackGround").renderer.material.color = new Color(0.98f, 0.98f, 1, 1);
		}
		else if (!PreGame && !Dead)
		{
			GameObject.Find("BackGround").renderer.material.color = Color.white;
		}
		else
		{
			GameObject.Find("BackGround").renderer.material.color = new Color(0.9f, 0.8f, 0.8f, 1);
		}
		Color trans = ((SpriteRenderer)GameObject.Find("Speech_01").GetComponent(typeof(SpriteRenderer))).color;
		// CommentAlpha is an int, so the alpha written here is a whole number: 0 hides the bubble,
		// and a new comment starts it at 40.
		trans.a = CommentAlpha;
		((SpriteRenderer)GameObject.Find("Speech_01").GetComponent(typeof(SpriteRenderer))).color = trans;
		Color trans2 = ((TextMesh)GameObject.Find("Speech_Text").gameObject.GetComponent(typeof(TextMesh))).color;
		trans2.a = CommentAlpha;
		((TextMesh)GameObject.Find("Speech_Text").gameObject.GetComponent(typeof(TextMesh))).color = trans2;
		GameObject.Find("Score").gameObject.transform.localScale = new Vector3(ScoreScale, ScoreScale, ScoreScale);
		if (!PreGame)
		{
			// Both groups scroll left at GameSpeed units per second; the in-game group stops once
			// its x reaches 0.1, and it stops moving after death.
			GameObject.Find("PreGameStuff").gameObject.transform.Translate(Vector3.left * GameSpeed * Time.deltaTime);
			if (!(GameObject.Find("InGameStuff").gameObject.transform.position.x <= 0.1f) && !Dead)
			{
				GameObject.Find("InGameStuff").gameObject.transform.Translate(Vector3.left * GameSpeed * Time.deltaTime);
			}
		}
		if (Dead)
		{
			// On death the in-game group is pushed to x -900 and the death group is dropped to y
			// 0; during play y 10000 keeps the death group out of view.
			GameObject.Find("InGameStuff").gameObject.transform.position = new Vector3(-900, GameObject.Find("InGameStuff").gameObject.transform.position.y, GameObject.Find("InGameStuff").gameObject.transform.position.z);
		}
		if (Dead)
		{
			GameObject.Find("DeadGameStuff").gameObject.transform.position = new Vector3(GameObject.Find("DeadGameStuff").gameObject.transform.position.x, 0, GameObject.Find("DeadGameStuff").gameObject.transform.position.z);
		}
		else
		{
			GameObject.Find("DeadGameStuff").gameObject.transform.position = new Vector3(GameObject.Find("DeadGameStuff").gameObject.transform.position.x, 10000, GameObject.Find("DeadGameStuff").gameObject.transform.position.z);
		}
		((TextMesh)GameObject.Find("Score").gameObject.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(string.Empty, Score);
		((TextMesh)GameObject.Find("DeathScoreText").gameObject.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition("Final score: ", Score);
		if (Input.anyKeyDown && PreGame)
		{
			PreGame = false;
		}
		// The Earth turns GameSpeed degrees per second about z, 20 at the start plus one per
		// second of play, so everything parented to it speeds up too.
		transform.Rotate(Vector3.forward * GameSpeed * Time.deltaTime);
		// RestartReady starts at 20 and loses one every 0.1 seconds only while dead, so it first
		// goes below zero after 21 ticks, about 2.1 seconds after death.
		if (Dead && RestartReady < 0 && Input.anyKeyDown)
		{
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	public virtual void SpawnAnimal()
	{
		if (!PreGame)
		{
			SpawnNum--;
		}
		if (SpawnNum == 0 && !PreGame)
		{
			UnityEngine.Object.Instantiate(Animal, new Vector3(9.4f, -8f, 0), transform.rotation);
			// The next animal comes 5 to 19 ticks later, which is 0.5 to 1.9 seconds at the
			// 0.1-second schedule.
			SpawnNum = UnityEngine.Random.Range(5, 20);
		}
	}

	public virtual void SpawnFlora()
	{
		// There is no PreGame check here, so plants spawn from the start; the reset to 3 to 5
		// ticks gives one every 0.15 to 0.25 seconds.
		FloraSeed--;
		if (FloraSeed == 0)
		{
			UnityEngine.Object.Instantiate(Flora, new Vector3(8.4f, -8f, 0), transform.rotation);
			FloraSeed = UnityEngine.Random.Range(3, 6);
		}
	}

	public virtual void SpawnCloud()
	{
		CloudSeed--;
		if (CloudSeed == 0)
		{
			UnityEngine.Object.Instantiate(Cloud, new Vector3(12f, -8f, 0), transform.rotation);
			// A reset to 1 to 49 ticks makes clouds arrive 0.05 to 2.45 seconds apart.
			CloudSeed = UnityEngine.Random.Range(1, 50);
		}
	}

	public virtual void SpeedUpGame()
	{
		if (!Dead && !PreGame)
		{
			GameSpeed++;
		}
	}

	public virtual void ScoreBump()
	{
		// A kick sets ScoreScale to 0.2, and shrinking it by 0.01 per 0.02-second tick brings it
		// back to about 0.11 within roughly ten ticks, a short pulse; the start value of 0.1 is
		// never changed.
		if (!(ScoreScale <= 0.11f))
		{
			ScoreScale -= 0.01f;
		}
	}

	public virtual void Restarting()
	{
		if (Dead)
		{
			RestartReady--;
		}
	}

	public virtual void Commenting()
	{
		// The cast truncates, so 40 becomes 39 on each call and a comment fades in 40 ticks, about
		// 4 seconds; at 0, (int)(-0.0001) is 0, so the value stays at zero.
		CommentAlpha = (int)(CommentAlpha - 0.0001f);
		if (!PreGame && !Dead)
		{
			ComCounter--;
		}
		// The counter only falls during play, so comments pause in the pre-game and death states.
		if (ComCounter < 0)
		{
			RandCom = UnityEngine.Random.Range(0, 13);
			CommentAlpha = 40;
			ComCounter = UnityEngine.Random.Range(50, 300);
			// Values 1 to 12 map to the twelve lines in order; 0 falls to the else and repeats the
			// first line, giving it twice the chance.
			if (RandCom == 1)
			{
				MainString = StringA;
			}
			else if (RandCom == 2)
			{
				MainString = StringB;
			}
			else if (RandCom == 3)
			{
				MainString = StringC;
			}
			else if (RandCom == 4)
			{
				MainString = StringD;
			}
			else if (RandCom == 5)
			{
				MainString = StringE;
			}
			else if (RandCom == 6)
			{
				MainString = StringF;
			}
			else if (RandCom == 7)
			{
				MainString = StringG;
			}
			else if (RandCom == 8)
			{
				MainString = StringH;
			}
			else if (RandCom == 9)
			{
				MainString = StringI;
			}
			else if (RandCom == 10)
			{
				MainString = StringJ;
			}
			else if (RandCom == 11)
			{
				MainString = StringK;
			}
			else if (RandCom == 12)
			{
				MainString = StringL;
			}
			else
			{
				MainString = StringA;
			}
			((TextMesh)GameObject.Find("Speech_Text").gameObject.GetComponent(typeof(TextMesh))).text = MainString;
		}
	}

	public virtual void Main()
	{
		// Each timer starts at once and repeats at the given interval in seconds; the tick timings
		// above assume these intervals.
		InvokeRepeating("SpawnAnimal", 0, 0.1f);
		InvokeRepeating("SpawnFlora", 0, 0.05f);
		InvokeRepeating("SpawnCloud", 0, 0.05f);
		InvokeRepeating("SpeedUpGame", 0, 1f);
		InvokeRepeating("ScoreBump", 0, 0.02f);
		InvokeRepeating("Restarting", 0, 0.1f);
		InvokeRepeating("Commenting", 0, 0.1f);
	}
}
