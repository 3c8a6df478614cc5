/*
 * Attaches a cloud to the Earth so it turns with it, gives it a random uniform size between 0.09
 * and 0.3, and destroys it once its world y drops below -9.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class CloudScript : MonoBehaviour
{
	public Texture Cloud_01;

	public Texture Cloud_02;

	public Texture Cloud_03;

	public Texture Cloud_04;

	private int CloudNum;

	private float CloudScale;

	public virtual void Awake()
	{
		transform.parent = GameObject.Find("Earth").transform;
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, -90);
		CloudNum = UnityEngine.Random.Range(1, 6);
		CloudScale = UnityEngine.Random.Range(0.09f, 0.3f);
	}

	public virtual void Update()
	{
		transform.localScale = new Vector3(CloudScale, CloudScale, CloudScale);
		// EarthScript spawns clouds at y -8, so this removes one once the Earth's turn carries it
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
