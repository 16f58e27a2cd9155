// The start: loads the tutorial chapter at the checkpoint code given as the argument, runs it for
// one second and prints what is on show.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		MyConst.nowLevel = (args.Length > 0) ? int.Parse(args[0]) : 0;
		TutorialScene.Register();
		SceneManager.LoadScene(2);
		Host.Step();
		Host.Run(1f);
		Camera cam = Camera.main;
		Console.WriteLine($"scene {SceneManager.GetActiveScene().name}, checkpoint code {StoryScr.instance.nowLevel}");
		Console.WriteLine($"hero at {HeroScr.instance.getPlace()}");
		Console.WriteLine($"camera at {(Vector2)cam.transform.position}, size {cam.orthographicSize}");
		Console.WriteLine($"UI state {Array.FindIndex(StoryUIscr.instance.states, s => s != null && s.activeSelf)}");
		Console.WriteLine($"saved checkpoint {PlayerPrefs.GetInt("save", 0)}");
		Console.WriteLine($"warning text: {UnityEngine.Object.FindObjectOfType<St4Scr>().warningText.GetComponent<TextMesh>().text}");
	}
}
