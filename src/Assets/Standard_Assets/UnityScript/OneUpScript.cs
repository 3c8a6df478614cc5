/*
 * Floats a score text upward at AscendSpeed units per second, while Hover lowers its alpha by
 * FadeSpeed every 0.03 seconds.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class OneUpScript : MonoBehaviour
{
	private float FadeAlpha;

	public float FadeSpeed;

	public float AscendSpeed;

	public OneUpScript()
	{
		FadeSpeed = 0.01f;
		AscendSpeed = 5f;
	}

	public virtual void Start()
	{
		FadeAlpha = 1f;
	}

	public virtual void Update()
	{
		transform.Translate(Vector3.up * AscendSpeed * Time.deltaTime);
		Color trans = ((TextMesh)gameObject.GetComponent(typeof(TextMesh))).color;
		trans.a = FadeAlpha;
		((TextMesh)gameObject.GetComponent(typeof(TextMesh))).color = trans;
	}

	public virtual void Hover()
	{
		// With the default values, alpha falls from 1 to 0 after 100 calls, about 3 seconds.
		FadeAlpha -= FadeSpeed;
	}

	public virtual void Main()
	{
		InvokeRepeating("Hover", 0, 0.03f);
	}
}
