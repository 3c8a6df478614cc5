/*
 * Attaches a plant to the Earth so it turns with it, gives it a random uniform size between 0.01
 * and 0.1, and destroys it once its world y drops below -9.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class FloraScript : MonoBehaviour
{
	public Texture Flora_01;

	public Texture Flora_02;

	public Texture Flora_03;

	public Texture Flora_04;

	private int FloraNum;

	private float FloraScale;

	public virtual void Awake()
	{
		transform.parent = GameObject.Find("Earth").transform;
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, -90);
		FloraNum = UnityEngine.Random.Range(1, 6);
		FloraScale = UnityEngine.Random.Range(0.01f, 0.1f);
	}

	public virtual void Update()
	{
		transform.localScale = new Vector3(FloraScale, FloraScale, FloraScale);
		// EarthScript spawns plants at y -8, so this removes one once the Earth's turn carries it
		// more than a unit lower.
		if (!(transform.position.y >= -9f))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
