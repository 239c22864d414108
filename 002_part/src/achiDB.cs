/*
 * Holds the achievement definitions as a serialized array. The other scripts reach it through the
 * object named "achievementsDataBase" and read titles, localized texts, quest slug and AND/OR
 * variable lists from it.
 */
using UnityEngine;

public class achiDB : MonoBehaviour {

	[System.Serializable]
	public class Achievements
	{
		public string achievementTitle;
		public string achievementDescription;

		public string achievementTitleLoc1;
		public string achievementDescriptionLoc1;

		public string achievementQuestSlug;

		public string[] achievementANDVariables;
		public string[] achievementORVariables;
	}
	public Achievements[] AchievementList;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
