/*
 * Keeps this object 15 units right of the hero, but only while the hero is within 1 unit of its
 * height.
 */
using UnityEngine;

public class TextShowScr : MonoBehaviour
{
	private Transform tr;

	private void Awake()
	{
		this.tr = base.transform;
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (Mathf.Abs(HeroScr.instance.getY() - this.tr.position.y) < 1f)
		{
			this.tr.position = new Vector3(HeroScr.instance.getX() + 15f, this.tr.position.y);
		}
	}
}
