/*
 * Shakes the camera while a shared counter is positive, and draws two full-screen overlay textures
 * at fixed transparency on each GUI pass.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class CameraScript : MonoBehaviour
{
	[NonSerialized]
	public static int RumbleCount;

	private int CamX;

	private int CamY;

	public Texture Tex1;

	public Texture Tex2;

	public virtual void Start()
	{
		// Starting negative keeps Rumble in its rest branch until a kick sets the counter to 10.
		RumbleCount = -100;
	}

	public virtual void OnGUI()
	{
		Color trans = GUI.color;
		trans.a = 0.1f;
		GUI.color = trans;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Tex1);
		Color trans2 = GUI.color;
		trans2.a = 0.7f;
		GUI.color = trans2;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Tex2);
	}

	public virtual void Update()
	{
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(CamX, CamY, -10), 20 * Time.deltaTime);
	}

	public virtual void Rumble()
	{
		float normY = 2.38f;
		RumbleCount--;
		if (RumbleCount > 0)
		{
			// Casting truncates toward zero, so X lands on -2 to 2 and Y is always 2 (2.7 becomes
			// 2); the shake is horizontal only.
			CamX = (int)UnityEngine.Random.Range(-2.1f, 2.1f);
			CamY = (int)UnityEngine.Random.Range(2f, 2.99f);
		}
		else
		{
			CamX = 0;
			CamY = (int)normY;
		}
	}

	public virtual void Main()
	{
		// At one call per 0.01 seconds, a count of 10 shakes for about 0.1 seconds.
		InvokeRepeating("Rumble", 0, 0.01f);
	}
}
