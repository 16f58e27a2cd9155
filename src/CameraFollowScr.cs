using UnityEngine;

/// <summary>
/// The camera rig. State 0 stays where it is put, state 1 glides to a place and lands on it, state 2
/// glides to the hero and follows it within the bounds. The view size can glide, and the view can
/// shake.
/// </summary>
public class CameraFollowScr : MonoBehaviour
{
	public static CameraFollowScr instance;

	public float minX = -1000f;

	public float maxX = 1000f;

	public float minY = -1000f;

	public float maxY = 1000f;

	/// <summary>View size units per second for changeScale.</summary>
	public float scaleSpeed = 4f;

	private Camera cam;

	private CameraScr cs;

	private int state;

	private float speed;

	private Vector3 target;

	private float size;

	private bool scaling;

	private float shakeStart;

	private float shakeEnd;

	private float shakePower;

	private float shakeFreq;

	private float shakeX;

	private void Awake()
	{
		CameraFollowScr.instance = this;
		this.cam = base.GetComponent<Camera>();
		this.cs = base.GetComponent<CameraScr>();
	}

	private void Update()
	{
		// The shake offset of the last frame is taken off before moving and put back after.
		Vector3 pos = base.transform.position;
		pos.x -= this.shakeX;
		if (this.state == 2)
		{
			this.target = new Vector3(Mathf.Clamp(HeroScr.instance.getX(), this.minX, this.maxX), Mathf.Clamp(HeroScr.instance.getY(), this.minY, this.maxY), pos.z);
		}
		if (this.state != 0)
		{
			pos = Vector3.MoveTowards(pos, this.target, this.speed * Time.deltaTime);
		}
		this.shakeX = 0f;
		if (Time.time >= this.shakeStart && Time.time < this.shakeEnd)
		{
			this.shakeX = this.shakePower * Mathf.Sin(6.2831855f * this.shakeFreq * (Time.time - this.shakeStart));
		}
		pos.x += this.shakeX;
		base.transform.position = pos;
		if (this.scaling)
		{
			this.cs.setSize(Mathf.MoveTowards(this.cam.orthographicSize, this.size, this.scaleSpeed * Time.deltaTime));
			this.scaling = this.cam.orthographicSize != this.size;
		}
	}

	/// <summary>
	/// Puts the camera there with the given state; 0, the default, keeps it there.
	/// </summary>
	public void setPlace(float x, float y, int newState = 0)
	{
		base.transform.position = new Vector3(x, y, base.transform.position.z);
		this.shakeX = 0f;
		this.state = newState;
	}

	public Vector3 getPos()
	{
		return base.transform.position;
	}

	public float getHeightWC()
	{
		return this.cam.orthographicSize * 2f;
	}

	public float getBotWC()
	{
		return base.transform.position.y - this.cam.orthographicSize;
	}

	public void moveToPlace(float x, float y, float newSpeed)
	{
		this.target = new Vector3(x, y, base.transform.position.z);
		this.setState(1, newSpeed);
	}

	public void changeMinMax(float newMinX, float newMaxX, float newMinY, float newMaxY)
	{
		this.minX = newMinX;
		this.maxX = newMaxX;
		this.minY = newMinY;
		this.maxY = newMaxY;
	}

	public void comeAndFollow(float newSpeed)
	{
		this.setState(2, newSpeed);
	}

	public void changeScale(float newSize)
	{
		this.size = newSize;
		this.scaling = true;
	}

	public void setScale(float newSize)
	{
		this.size = newSize;
		this.scaling = false;
		this.cs.setSize(newSize);
	}

	/// <summary>
	/// After delay seconds, shakes the view sideways by power, freq times a second, for time seconds.
	/// </summary>
	public void startShake(float time, float delay, float power, float freq)
	{
		this.shakeStart = Time.time + delay;
		this.shakeEnd = this.shakeStart + time;
		this.shakePower = power;
		this.shakeFreq = freq;
	}

	public void setState(int newState, float newSpeed)
	{
		this.state = newState;
		this.speed = newSpeed;
	}
}
