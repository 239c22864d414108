// Stand-in for Fungus (a story engine for Unity): a Flowchart keeps named int and string variables.
// Blocks are scene content and are not here: ExecuteBlock logs the block's name and keeps it.
using System.Collections.Generic;
using UnityEngine;

namespace Fungus
{
	public class Flowchart : MonoBehaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		readonly List<string> names = new List<string>();

		/// <summary>The block that ExecuteBlock started last.</summary>
		public string ExecutingBlock { get; private set; }

		public bool HasVariable (string key) => integers.ContainsKey(key) || strings.ContainsKey(key);
		public int GetIntegerVariable (string key) => integers.TryGetValue(key, out int v) ? v : 0;
		public string GetStringVariable (string key) => strings.TryGetValue(key, out string v) ? v : "";

		/// <summary>A missing variable is made; a string variable of that name stays as it is.</summary>
		public void SetIntegerVariable (string key, int value)
		{
			if (strings.ContainsKey(key)) return;
			if (!integers.ContainsKey(key)) names.Add(key);
			integers[key] = value;
		}

		public void SetStringVariable (string key, string value)
		{
			if (integers.ContainsKey(key)) return;
			if (!strings.ContainsKey(key)) names.Add(key);
			strings[key] = value;
		}

		public string[] listVariables () => names.ToArray();

		public void ExecuteBlock (string blockName)
		{
			Debug.Log(gameObject.name + ": ExecuteBlock " + blockName);
			ExecutingBlock = blockName;
		}
	}
}
