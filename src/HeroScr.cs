/*
 * Holds the hero's physics body and drives its sideways walk. setXSpeed stores a speed that walk
 * writes into the body's x velocity at once, and again on every physics step while that speed is
 * not zero, leaving the y velocity as it is. Other scripts reach the hero through the static
 * instance that Awake sets, so Awake must run before any of them call it.
 */
using UnityEngine;

/// <summary>
/// The hero: its place, its walk, its turn for sideways gravity and which of its looks is shown.
/// </summary>
public class HeroScr : MonoBehaviour
{
	public static HeroScr instance;

	public bool blockMove;

	public float speed = 5f;

	public GameObject[] types;

	private Rigidbody2D rb;

	private float xSpeed;

	private bool holdSpeed;

	private int angle;

	private void Awake()
	{
		HeroScr.instance = this;
		this.rb = base.GetComponent<Rigidbody2D>();
	}

	private void FixedUpdate()
	{
		if (this.xSpeed != 0f)
		{
			this.walk();
		}
	}

	private void walk()
	{
		// blockMove stops the walk unless setXSpeed was told to hold it.
		if (!this.blockMove || this.holdSpeed)
		{
			this.rb.velocity = new Vector2(this.xSpeed, this.rb.velocity.y);
		}
	}

	public Rigidbody2D getRb()
	{
		return this.rb;
	}

	public float getX()
	{
		return base.transform.position.x;
	}

	public float getY()
	{
		return base.transform.position.y;
	}

	public Vector2 getPlace()
	{
		return base.transform.position;
	}

	public void setPlace(float x, float y)
	{
		base.transform.position = new Vector3(x, y, base.transform.position.z);
		// A new place also stops the body, so no leftover velocity carries the hero on from there.
		this.rb.velocity = Vector2.zero;
	}

	public void setX(float x)
	{
		base.transform.position = new Vector3(x, this.getY(), base.transform.position.z);
	}

	public void setXSpeed(float speed, bool hold)
	{
		this.xSpeed = speed;
		this.holdSpeed = hold;
		this.walk();
	}

	public void goLeft()
	{
		this.setXSpeed(-this.speed, false);
	}

	public void stopLeft()
	{
		// Only a leftward walk is stopped, so letting go of left while a rightward speed is set
		// keeps that walk going.
		if (this.xSpeed < 0f)
		{
			this.setXSpeed(0f, false);
		}
	}

	public void die()
	{
		this.setXSpeed(0f, false);
	}

	public void setAngle(int side)
	{
		this.angle = side;
		// Each side is a quarter turn: side 1 gives 90 degrees and side 2 gives 180.
		base.transform.eulerAngles = Vector3.forward * (90f * side);
	}

	public int getAngel()
	{
		return this.angle;
	}

	public void setType(int type)
	{
		// Only the look at index type is shown; a type outside the array hides every look.
		for (int i = 0; i < this.types.Length; i++)
		{
			this.types[i].SetActive(i == type);
		}
	}
}
