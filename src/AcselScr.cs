using UnityEngine;

/// <summary>
/// Tilt control: the tilt moves the hero at speed, along x in mode 0 and along x and y in mode 1.
/// Nothing moves while the hero is blocked.
/// </summary>
public class AcselScr : MonoBehaviour
{
	public float speed = 5f;

	private int mode;

	private void FixedUpdate()
	{
		if (HeroScr.instance.blockMove)
		{
			return;
		}
		Rigidbody2D rb = HeroScr.instance.getRb();
		Vector3 tilt = Input.acceleration;
		rb.velocity = new Vector2(tilt.x * this.speed, (this.mode == 1) ? (tilt.y * this.speed) : rb.velocity.y);
	}

	public void setSpeed(float newSpeed)
	{
		this.speed = newSpeed;
	}

	public void setMode(int newMode)
	{
		this.mode = newMode;
	}
}
