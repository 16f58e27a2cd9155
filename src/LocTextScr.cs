using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a text of the text table (Resources/texts) on this object's TextMesh, at once or after a
/// delay, and clears it after a time when that time is above 0.
/// </summary>
public class LocTextScr : MonoBehaviour
{
	private static Dictionary<string, string> table;

	private TextMesh tm;

	public TextMesh getTM()
	{
		if (this.tm == null)
		{
			this.tm = base.GetComponent<TextMesh>();
		}
		return this.tm;
	}

	public void setText(string key, float delay = 0f, float time = 0f)
	{
		base.StartCoroutine(this.show(LocTextScr.getString(key), delay, time));
	}

	public void clear(float delay = 0f)
	{
		base.StartCoroutine(this.show("", delay, 0f));
	}

	private IEnumerator show(string text, float delay, float time)
	{
		if (delay > 0f)
		{
			yield return new WaitForSeconds(delay);
		}
		this.getTM().text = text;
		if (time > 0f)
		{
			yield return new WaitForSeconds(time);
			this.getTM().text = "";
		}
	}

	private static string getString(string key)
	{
		if (LocTextScr.table == null)
		{
			LocTextScr.table = new Dictionary<string, string>();
			foreach (string line in Resources.Load<TextAsset>("texts").text.Split('\n'))
			{
				int i = line.IndexOf('=');
				if (i > 0)
				{
					LocTextScr.table[line.Substring(0, i)] = line.Substring(i + 1).Trim();
				}
			}
		}
		return LocTextScr.table[key];
	}
}
