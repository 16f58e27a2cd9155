using UnityEngine;

/// <summary>
/// Spins by speed degrees per physics step. slowDisable takes step off the speed each physics step
/// and disables the spin once it has stopped.
/// </summary>
public class RotationMovingScr : MonoBehaviour
{
	public float speed = 2f;

	private float slow;

	private void FixedUpdate()
	{
		base.transform.eulerAngles += Vector3.forward * this.speed;
		if (this.slow > 0f)
		{
			this.speed = Mathf.MoveTowards(this.speed, 0f, this.slow);
			if (this.speed == 0f)
			{
				base.enabled = false;
			}
		}
	}

	public void slowDisable(float step)
	{
		this.slow = step;
	}
}
