/*
 * Runs the player's kick: a key press during play starts an attack that the PunchTimer countdown
 * ends, and the shared Attacking flag tells AnimalScript whether a touch scores or kills.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class ManScript : MonoBehaviour
{
	private int PunchCount;

	[NonSerialized]
	public static bool Attacking;

	public virtual void Start()
	{
		Attacking = false;
	}

	public virtual void Update()
	{
		// A kick sets PunchCount to 30, which drops every 0.01 seconds; Attacking clears at 0,
		// about 0.3 seconds later, and a new kick needs the count below -10, 11 ticks after that.
		if (Input.anyKeyDown && !EarthScript.PreGame && !EarthScript.Dead && !Attacking && PunchCount < -10)
		{
			Attacking = true;
			GameObject.Find("Kick").audio.Play();
			PunchCount = 30;
		}
		if (!Attacking)
		{
			((Animator)transform.Find("Quad").GetComponent(typeof(Animator))).SetInteger("HumanMode", 1);
		}
		else if (Attacking)
		{
			((Animator)transform.Find("Quad").GetComponent(typeof(Animator))).SetInteger("HumanMode", 2);
		}
		if (EarthScript.Dead)
		{
			// After death the player rides the Earth's rotation; once below y -9 it is parked at
			// local y 1000000 instead of being destroyed.
			transform.parent = GameObject.Find("Earth").transform;
		}
		if (!(transform.position.y >= -9f))
		{
			transform.localPosition = new Vector3(transform.localPosition.x, 1000000, transform.localPosition.z);
		}
	}

	public virtual void PunchTimer()
	{
		PunchCount--;
		if (Attacking && PunchCount == 0)
		{
			Attacking = false;
		}
	}

	public virtual void Main()
	{
		InvokeRepeating("PunchTimer", 0, 0.01f);
	}
}
