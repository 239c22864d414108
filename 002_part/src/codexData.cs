/*
 * Holds an inspector-edited array of codex entries, each with two title/description pairs plus
 * quest and type strings.
 */
using System;
using UnityEngine;

public class codexData : MonoBehaviour
{
	public Kodex[] KodexList;
	private void Start()
	{
	}
	private void Update()
	{
	}

	/// <summary>
	/// Serializable lets Unity show and save each entry inside the KodexList array.
	/// </summary>
	[Serializable]
	public class Kodex
	{
		public string codexTitleEN;
		[TextArea(1, 10)]
		public string codexDescriptionEN;
		public string codexTitleHU;
		[TextArea(1, 10)]
		public string codexDescriptionHU;
		public string codexQuestSlug;
		public string codexQuestBlockID;
		public string codexType;
	}
}
