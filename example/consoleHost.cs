using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The console host: starts the first scene, reads one command a line from standard input and runs a
/// frame after each, until the input ends or the game quits. The commands are listed in the README.
/// </summary>
public static class consoleHost {
	const float frameLength = 0.02f;
	static bool hooked;

	static void Main () {
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (!Run(line)) break;
		}
	}

	/// <summary>Loads the first scene, as the engine does when the game starts.</summary>
	public static void Start () {
		if (!hooked) SceneManager.sceneLoaded += sceneBuilder.build;
		hooked = true;
		SceneManager.LoadScene(sceneBuilder.first);
		Engine.RunFrame(frameLength);
	}

	/// <summary>Carries out one command, then runs a frame. False once the game has quit.</summary>
	public static bool Run (string line) {
		string rest = line;
		string command = word(ref rest);
		try {
			switch (command) {
			case "call": call(word(ref rest), word(ref rest), rest.Trim()); break;
			case "int": flowchart(word(ref rest)).SetIntegerVariable(word(ref rest), int.Parse(rest.Trim())); break;
			case "string": flowchart(word(ref rest)).SetStringVariable(word(ref rest), rest.Trim()); break;
			case "type": type(word(ref rest), rest.Trim()); break;
			case "key": Engine.PressKey(Enum.Parse<KeyCode>(rest.Trim(), true)); break;
			case "wait":
				for (int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / frameLength); frames > 0; frames--) {
					if (!Engine.RunFrame(frameLength)) return false;
				}
				return true;
			case "show": show(); break;
			case "": break;
			default: Console.WriteLine("Unknown command: " + command); break;
			}
		}
		catch (Exception e) {
			Console.WriteLine("Cannot do that: " + e.Message);
		}
		return Engine.RunFrame(frameLength);
	}

	/// <summary>An object by name, as the inspector sees it: an active one first, else a hidden one.</summary>
	public static GameObject Find (string name) {
		return GameObject.Find(name) ?? all().FirstOrDefault(t => t.gameObject.name == name)?.gameObject;
	}

	static IEnumerable<Transform> all () {
		Stack<Transform> open = new Stack<Transform>(SceneManager.GetActiveScene().GetRootGameObjects().Select(g => g.transform).Reverse());
		while (open.Count > 0) {
			Transform t = open.Pop();
			yield return t;
			for (int i = t.childCount - 1; i >= 0; i--) open.Push(t.GetChild(i));
		}
	}

	/// <summary>A word, or a name in double quotes, taken from the front of the line.</summary>
	static string word (ref string rest) {
		rest = rest.TrimStart();
		int end = rest.StartsWith("\"") ? rest.IndexOf('"', 1) : rest.IndexOf(' ');
		if (end < 0) end = rest.Length;
		string w = rest.StartsWith("\"") ? rest.Substring(1, end - 1) : rest.Substring(0, end);
		rest = rest.Substring(Math.Min(end + 1, rest.Length));
		return w;
	}

	static GameObject named (string name) {
		GameObject go = Find(name);
		if (go == null) throw new ArgumentException("no object named " + name);
		return go;
	}

	static Fungus.Flowchart flowchart (string name) {
		return named(name).GetComponent<Fungus.Flowchart>() ?? throw new ArgumentException(name + " is not a flowchart");
	}

	/// <summary>A public method of the object or of one of its components, as a button or a story block calls it.</summary>
	static void call (string name, string method, string argument) {
		if (method == "buyFullJAD" || method == "buyFullSW") {
			Console.WriteLine("No store here: " + method + " runs only when a purchase completes.");
			return;
		}
		GameObject go = named(name);
		int count = argument.Length > 0 ? 1 : 0;
		foreach (object target in go.GetComponents<Component>().Append<object>(go)) {
			MethodInfo m = target.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == count);
			if (m == null) continue;
			object[] args = count == 0 ? null : new[] { convert(argument, m.GetParameters()[0].ParameterType) };
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { Engine.LogException(e.InnerException); }
			return;
		}
		throw new ArgumentException(name + " has no method " + method + (count > 0 ? " with an argument" : ""));
	}

	static object convert (string argument, Type type) {
		if (typeof(UnityEngine.Object).IsAssignableFrom(type)) return new UnityEngine.Object { name = argument };
		return Convert.ChangeType(argument, type, CultureInfo.InvariantCulture);
	}

	/// <summary>What typing into an input, or a Say command, does: the object's Text, else its label, takes the text.</summary>
	static void type (string name, string text) {
		GameObject go = named(name);
		UnityEngine.UI.Text t = go.GetComponent<UnityEngine.UI.Text>();
		if (t != null) t.text = text;
		else (go.GetComponent<UILabel>() ?? throw new ArgumentException(name + " has no label")).text = text;
	}

	/// <summary>Every active object's label text, sprite name and texture width.</summary>
	static void show () {
		Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
		foreach (Transform t in all()) {
			if (!t.gameObject.activeInHierarchy) continue;
			List<string> parts = new List<string>();
			UILabel label = t.GetComponent<UILabel>();
			if (label != null) parts.Add("\"" + label.text.Replace("\n", " | ") + "\"");
			UISprite sprite = t.GetComponent<UISprite>();
			if (sprite != null) parts.Add("sprite " + sprite.spriteName);
			UI2DSprite picture = t.GetComponent<UI2DSprite>();
			if (picture != null && picture.sprite2D != null) parts.Add("sprite " + picture.sprite2D.name);
			UITexture texture = t.GetComponent<UITexture>();
			if (texture != null) parts.Add("width " + texture.width);
			if (parts.Count > 0) Console.WriteLine("  " + t.gameObject.name + ": " + string.Join(", ", parts));
		}
	}
}
