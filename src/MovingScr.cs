using UnityEngine;

/// <summary>
/// Moves to a place and turns to an angle, each at its own speed per physics step. With a slow-down
/// k, the last stretch eases out: a step is at most k of what is left.
/// </summary>
public class MovingScr : MonoBehaviour
{
	private Vector3 place;

	private float moveSpeed;

	private float angle;

	private float turnSpeed;

	private float slowDown;

	private void FixedUpdate()
	{
		Vector3 pos = base.transform.position;
		base.transform.position = Vector3.MoveTowards(pos, this.place, this.step(this.moveSpeed, (this.place - pos).magnitude));
		float z = base.transform.eulerAngles.z;
		base.transform.eulerAngles = Vector3.forward * Mathf.MoveTowards(z, this.angle, this.step(this.turnSpeed, Mathf.Abs(this.angle - z)));
	}

	private float step(float speed, float left)
	{
		if (this.slowDown > 0f && left * this.slowDown < speed)
		{
			// The smallest step lets the eased stretch land.
			return (left * this.slowDown > 0.001f) ? (left * this.slowDown) : 0.001f;
		}
		return speed;
	}

	public void moveTo(float x, float y, float speed)
	{
		this.place = new Vector3(x, y, base.transform.position.z);
		this.moveSpeed = speed;
	}

	public void turnTo(float newAngle, float speed)
	{
		this.angle = newAngle;
		this.turnSpeed = speed;
	}

	public void setSlowDown(float k)
	{
		this.slowDown = k;
	}
}
