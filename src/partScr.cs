/*
 * Base for a story part's script. Awake makes the most recently awakened part partScr.instance,
 * which StoryScr uses to call doThis. The virtual hooks only print a message or do nothing until a
 * subclass overrides them.
 */
using UnityEngine;

public class partScr : MonoBehaviour
{
	public int id;

	public static partScr instance;

	public bool isWin;

	public bool buttonInterception;

	private void Awake()
	{
		partScr.instance = this;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public virtual void doThis(int did = 0)
	{
		MonoBehaviour.print("partScr doThis()");
	}

	public virtual void lose()
	{
		MonoBehaviour.print("partScr lose()");
	}

	public virtual void sendDouble(double dbl = 0.0)
	{
		MonoBehaviour.print("partScr sendDouble()");
	}

	public virtual void sendString(string str = "")
	{
		MonoBehaviour.print("partScr sendString()");
	}

	public virtual void dL()
	{
	}

	public virtual void dR()
	{
	}

	public virtual void dU()
	{
	}

	public virtual void uL()
	{
	}

	public virtual void uR()
	{
	}

	public virtual void uU()
	{
	}

	/// <summary>
	/// Flips each object, as a checkpoint's loader does to rebuild the part's state.
	/// </summary>
	protected void switchAll(GameObject[] objs)
	{
		// Each entry is toggled, so calling twice with the same array restores the original
		// states.
		foreach (GameObject g in objs)
		{
			g.SetActive(!g.activeSelf);
		}
	}
}
