using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>Drives the game through the host as a player types into it.</summary>
static class theGame {
	public static StringWriter log;

	/// <summary>A new run with nothing kept: the first scene.</summary>
	public static void start () {
		PlayerPrefs.DeleteAll();
		Console.SetOut(log = new StringWriter());
		consoleHost.Start();
	}

	/// <summary>A new run, past the splash into the main menu.</summary>
	public static void menu () {
		start();
		run("wait 2.1");
	}

	/// <summary>From the menu through a cover's load button into its quest, past the quest's start.</summary>
	public static void play (string cover = "load_AwCover", string load = "load0", bool menuFirst = true) {
		if (menuFirst) menu();
		run("call Camera " + cover, "call Camera " + load, "wait 5.1");
	}

	public static Fungus.Flowchart flowchart (string name) => get<Fungus.Flowchart>("Flowchart " + name);

	public static bool run (params string[] lines) {
		bool running = true;
		foreach (string line in lines) running = consoleHost.Run(line);
		return running;
	}

	public static string scene => SceneManager.GetActiveScene().name;
	public static GameObject find (string name) => consoleHost.Find(name);
	public static T get<T> (string name) => find(name).GetComponent<T>();
	public static string text (string name) => get<UILabel>(name).text;
	public static bool shown (string name) => find(name).activeInHierarchy;
	/// <summary>How many children of the table are shown.</summary>
	public static int rows (string name) {
		Transform t = find(name).transform;
		int n = 0;
		for (int i = 0; i < t.childCount; i++) if (t.GetChild(i).gameObject.activeSelf) n++;
		return n;
	}
}
