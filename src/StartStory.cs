using UnityEngine;

/// <summary>
/// Holds the help arrow and the right arrow that the checkpoints of chapter 1 place.
/// </summary>
public class StartStory : MonoBehaviour
{
	public static StartStory instance;

	public GameObject arHelp;

	public GameObject arR;

	private void Awake()
	{
		StartStory.instance = this;
	}
}
