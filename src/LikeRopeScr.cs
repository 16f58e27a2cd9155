using UnityEngine;

/// <summary>
/// A rope: it hangs still in state 0 and swings by swing degrees in state 1.
/// </summary>
public class LikeRopeScr : MonoBehaviour
{
	public int state;

	public float swing = 10f;

	private void FixedUpdate()
	{
		if (this.state == 1)
		{
			base.transform.eulerAngles = Vector3.forward * (this.swing * Mathf.Sin(Time.time * 2f));
		}
	}
}
