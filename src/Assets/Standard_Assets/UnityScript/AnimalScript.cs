/*
 * Sets up one animal attached to the rotating Earth, shows one of its textures chosen at random,
 * and destroys it once its world y drops below -9. The trigger handler reads ManScript.Attacking
 * to decide what a touch with the player means. During a kick it adds a point, shakes the camera
 * through CameraScript.RumbleCount, pulses the score text through EarthScript.ScoreScale and
 * knocks the animal away. Any other touch sets EarthScript.Dead.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class AnimalScript : MonoBehaviour
{
	public Texture Glyptodon;

	public Texture GroundSloth;

	public Texture IrishElk;

	public Texture WoolyRhino;

	public Texture ShortFace;

	public Texture WoolyMammoth;

	public Texture Moa;

	public Texture TasmanianTiger;

	public Texture Tiger;

	public Texture Panda;

	private int AnimalNum;

	public Transform OneUp;

	public virtual void Awake()
	{
		// Parenting to Earth makes the animal ride the Earth's rotation, which carries it toward
		// the player and later below the removal line.
		transform.parent = GameObject.Find("Earth").transform;
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, -90);
		// Integer Range excludes its maximum, so this yields 0 to 10; 0 has no branch of its own
		// in Update and falls to the final else.
		AnimalNum = UnityEngine.Random.Range(0, 11);
	}

	public virtual void Update()
	{
		// The texture is reassigned every frame from AnimalNum, and IrishElk is shown for both 3
		// and 0.
		if (AnimalNum == 1)
		{
			transform.Find("Quad").renderer.material.mainTexture = Glyptodon;
		}
		else if (AnimalNum == 2)
		{
			transform.Find("Quad").renderer.material.mainTexture = GroundSloth;
		}
		else if (AnimalNum == 3)
		{
			transform.Find("Quad").renderer.material.mainTexture = IrishElk;
		}
		else if (AnimalNum == 4)
		{
			transform.Find("Quad").renderer.material.mainTexture = WoolyRhino;
		}
		else if (AnimalNum == 5)
		{
			transform.Find("Quad").renderer.material.mainTexture = ShortFace;
		}
		else if (AnimalNum == 6)
		{
			transform.Find("Quad").renderer.material.mainTexture = WoolyMammoth;
		}
		else if (AnimalNum == 7)
		{
			transform.Find("Quad").renderer.material.mainTexture = Moa;
		}
		else if (AnimalNum == 8)
		{
			transform.Find("Quad").renderer.material.mainTexture = TasmanianTiger;
		}
		else if (AnimalNum == 9)
		{
			transform.Find("Quad").renderer.material.mainTexture = Tiger;
		}
		else if (AnimalNum == 10)
		{
			transform.Find("Quad").renderer.material.mainTexture = Panda;
		}
		else
		{
			transform.Find("Quad").renderer.material.mainTexture = IrishElk;
		}
		if (!(transform.position.y >= -9f))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Man")
		{
			if (ManScript.Attacking)
			{
				CameraScript.RumbleCount = 10;
				EarthScript.ScoreScale = 0.2f;
				// Handing the body to physics with gravity 5 lets a kicked animal fall away before
				// the delayed Destroy removes it two seconds later.
				gameObject.rigidbody2D.isKinematic = false;
				gameObject.rigidbody2D.gravityScale = 5;
				UnityEngine.Object.Destroy(gameObject, 2);
				EarthScript.Score++;
				UnityEngine.Object.Instantiate(OneUp, transform.position, Quaternion.identity);
				// Range(0, 7) gives 0 to 6; values 1 to 4 pick the matching clip, and 0, 5 and 6
				// all play the fifth.
				int Sound = UnityEngine.Random.Range(0, 7);
				if (Sound == 1)
				{
					GameObject.Find("AnimalHurt_01").audio.Play();
				}
				else if (Sound == 2)
				{
					GameObject.Find("AnimalHurt_02").audio.Play();
				}
				else if (Sound == 3)
				{
					GameObject.Find("AnimalHurt_03").audio.Play();
				}
				else if (Sound == 4)
				{
					GameObject.Find("AnimalHurt_04").audio.Play();
				}
				else
				{
					GameObject.Find("AnimalHurt_05").audio.Play();
				}
			}
			if (!ManScript.Attacking)
			{
				EarthScript.CommentAlpha = 0;
				GameObject.Find("ManHurt").audio.Play();
				EarthScript.Dead = true;
			}
		}
	}

	public virtual void Main()
	{
	}
}
