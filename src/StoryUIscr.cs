using UnityEngine;

/// <summary>
/// The on-screen controls. Each UI state has its own set of controls in states, shown alone; the
/// five buttons are switched together.
/// </summary>
public class StoryUIscr : MonoBehaviour
{
	public static StoryUIscr instance;

	public GameObject bLeft;

	public GameObject bRight;

	public GameObject bUp;

	public GameObject bHelp;

	public GameObject bPause;

	/// <summary>The set of controls for each UI state, by state; unused states may be null.</summary>
	public GameObject[] states;

	private void Awake()
	{
		StoryUIscr.instance = this;
	}

	public void switchButtons(bool on)
	{
		this.bLeft.SetActive(on);
		this.bRight.SetActive(on);
		this.bUp.SetActive(on);
		this.bHelp.SetActive(on);
		this.bPause.SetActive(on);
	}

	public void setUIstate(int state)
	{
		for (int i = 0; i < this.states.Length; i++)
		{
			if (this.states[i] != null)
			{
				this.states[i].SetActive(i == state);
			}
		}
	}
}
