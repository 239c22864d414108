/*
 * Shows one randomly chosen tip in the label on its own GameObject, once, when the component
 * starts. A tip array is built in code and replaced by a second array when LANG is 2. A uniformly
 * random index then picks the entry written to the label.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class tipHandler : MonoBehaviour
{
    void Start()
    {
        //EN
        string[] tipArray = {
            "[i] You can save your game any time using the in-game menu in the upper-right corner.",
            "[i] In the world of Felorian, bad decisions sometimes lead to death! Save your game if you attempt something dangerous!"
            ,"[i] You can re-read the codexes you found from the codex menu above the quest list."
            ,"[i] The items you found sometimes have useful extra information in their description. Make sure you look at your inventory from time to time!"
            ,"[i] You can see every achievement in the achievement menu above the quest list on the main page. Their description can often help you attain the missing ones."
            ,"[i] The game autosaves every step you take in each quest separately. You can always continue a quest from where you left it - unless you died."
            ,"[i] You have a separate save slot for each quest."
            ,"[i] 6Quest's system uses no dice rolls. Your success or failure is never influenced by random chance."
            ,"[i] You can set a default name for all your characters in the main menu."
            ,"[i] You can contact the developers, send detailed reviews and report bugs at info@studio.example" };



        // Only LANG == 2 replaces the array; any other value, including the 0 PlayerPrefs.GetInt
        // returns for a missing key, keeps the first one. The index below is taken from whichever
        // array is current, so the two may differ in length.
        if (PlayerPrefs.GetInt("LANG") == 2)
        {
            //HU
            tipArray = new string[] {
            "[i] You can save your game any time using the in-game menu in the upper-right corner.",
            "[i] In the world of Felorian, bad decisions sometimes lead to death! Save your game if you attempt something dangerous!"
            ,"[i] You can re-read the codexes you found from the codex menu above the quest list."
            ,"[i] The items you found sometimes have useful extra information in their description. Make sure you look at your inventory from time to time!"
            ,"[i] You can see every achievement in the achievement menu above the quest list on the main page. Their description can often help you attain the missing ones."
            ,"[i] The game autosaves every step you take in each quest separately. You can always continue a quest from where you left it - unless you died."
            ,"[i] You have a separate save slot for each quest."
            ,"[i] 6Quest's system uses no dice rolls. Your success or failure is never influenced by random chance."
            ,"[i] You can set a default name for all your characters in the main menu."
            ,"[i] You can contact the developers, send detailed reviews and report bugs at info@studio.example" };
        }

        // The int overload of Random.Range excludes its upper bound, so with the 10 tips here the
        // index runs from 0 to 9 and each tip is equally likely. Because this runs in Start, the
        // tip is picked once per component instance, not on each re-enable.
        gameObject.GetComponent<UILabel>().text = tipArray[Random.Range(0, tipArray.Length)];
    }

    void Update()
    {

    }
}
