using UnityEngine;

/// <summary>
/// The part of checkpoint 39. obj39Switch are the objects that change by the time 39 is reached;
/// load39 changes them when a save resumes at 39.
/// </summary>
public class part39scr : partScr
{
	public GameObject[] obj39Switch;

	public void load39()
	{
		base.switchAll(this.obj39Switch);
	}
}
