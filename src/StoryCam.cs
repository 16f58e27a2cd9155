using UnityEngine;

/// <summary>
/// pos: which camera spot of chapter 1 the story has reached.
/// </summary>
public class StoryCam : MonoBehaviour
{
	public static int pos;
}
