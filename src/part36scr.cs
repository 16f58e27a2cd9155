using UnityEngine;

/// <summary>
/// The part of checkpoints 36 to 38. obj38Switch are the objects that change by the time 38 is
/// reached; load38 changes them when a save resumes at 38.
/// </summary>
public class part36scr : partScr
{
	public GameObject[] obj38Switch;

	public void load38()
	{
		base.switchAll(this.obj38Switch);
	}
}
