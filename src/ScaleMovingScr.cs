using UnityEngine;

/// <summary>
/// Glides the scale to the one given to changeTo, by speed per physics step.
/// </summary>
public class ScaleMovingScr : MonoBehaviour
{
	public float speed = 0.05f;

	private Vector3 scale;

	private void Awake()
	{
		this.scale = base.transform.localScale;
	}

	private void FixedUpdate()
	{
		base.transform.localScale = Vector3.MoveTowards(base.transform.localScale, this.scale, this.speed);
	}

	public void changeTo(Vector3 newScale)
	{
		this.scale = newScale;
	}
}
