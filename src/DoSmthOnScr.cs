using UnityEngine;

/// <summary>
/// Something that a button can do, and undo, by id.
/// </summary>
public abstract class DoSmthOnScr : MonoBehaviour
{
	public abstract void doThis(int id);

	public abstract void undoThis(int id);
}
