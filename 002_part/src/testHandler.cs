/*
 * Fills one shared test-result window and shows it. Each public method stands for one category
 * (Str, Int, Agi, Sen, Hp or Item) and one outcome. It reads LANG from PlayerPrefs to choose the
 * English or Hungarian title field and writes a fixed result text in that language. It then
 * colours the result label orange for success or red for failure, sets the category's sprite and
 * finally activates the window. Nothing is stored between calls; each call overwrites whatever the
 * previous one wrote into the same children.
 */
using UnityEngine;

public class testHandler : MonoBehaviour
{
	/// <summary>
	/// The window's child order is relied on: child 0 carries the title label, child 1 the sprite
	/// and child 2 the result label. GetChild throws if the window has fewer than three children,
	/// and a child without the expected component leads to a null reference.
	/// </summary>
	public GameObject testWindow;

	/// <summary>
	/// Fields come in groups of three per category: English title, Hungarian title and sprite name.
	/// The sprite name has no language variant, so the same image appears whichever language is
	/// set.
	/// </summary>
	public string titleTextStr;
	public string titleTextStrHU;
	public string spriteNameStr;

	public string titleTextAgi;
	public string titleTextAgiHU;
	public string spriteNameAgi;

	public string titleTextInt;
	public string titleTextIntHU;
	public string spriteNameInt;

	public string titleTextSen;
	public string titleTextSenHU;
	public string spriteNameSen;

	public string titleTextHp;
	public string titleTextHpHU;
	public string spriteNameHp;

	public string titleTextItem;
	public string titleTextItemHU;
	public string spriteNameItem;

	/// <summary>
	/// Str category, success outcome. Title, result text, colour and sprite are all written before
	/// SetActive(true), so the window is already filled in on the frame it becomes visible.
	/// </summary>
	public void bodySuccess()
    {
		// Only LANG == 1 selects English; every other value, including the 0 that
		// PlayerPrefs.GetInt returns when the key was never saved, falls through to the Hungarian
		// texts.
		if(PlayerPrefs.GetInt("LANG") == 1)
        {
			//EN
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextStr;
			// The result wording is fixed in code per language; only the title comes from the
			// Inspector fields.
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Success!";
			// Color32 takes bytes in r, g, b, a order, so this is fully opaque orange (255, 142,
			// 0), the colour every success method uses.
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x8E, 0x00, 0xFF);
		}
        else
        {
			//HU
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextStrHU;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Sikerült!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x8E, 0x00, 0xFF);
		}
		
		// Set outside the language branch because a single sprite name serves both languages.
		testWindow.transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName =spriteNameStr;
		// If the window is already active this leaves it active, so a second test simply replaces
		// the texts, colour and sprite of the first.
		testWindow.SetActive(true);
    }
	/// <summary>
	/// Str category, failure outcome: the same steps as bodySuccess, with failure wording and a red
	/// result label.
	/// </summary>
	public void bodyFailure()
    {
		if (PlayerPrefs.GetInt("LANG") == 1)
		{
			//EN
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextStr;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Failed!";
			// Opaque red (255, 0, 0), the colour shared by every failure method.
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x00, 0x00, 0xFF);
		}
		else
		{
			//HU
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextStrHU;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Nem sikerült!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x00, 0x00, 0xFF);
		}

		

		// Same Str sprite as in bodySuccess, so success and failure for a category show the same
		// image.
		testWindow.transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = spriteNameStr;
		testWindow.SetActive(true);
	}
	/// <summary>
	/// Int category, success outcome: reads titleTextInt or titleTextIntHU and spriteNameInt,
	/// otherwise the same steps as bodySuccess.
	/// </summary>
	public void intSuccess()
	{
		if (PlayerPrefs.GetInt("LANG") == 1)
		{
			//EN
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextInt;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Success!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x8E, 0x00, 0xFF);
		}
		else
		{
			//HU
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextIntHU;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Sikerült!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x8E, 0x00, 0xFF);
		}

		testWindow.transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = spriteNameInt;
		testWindow.SetActive(true);
	}
	/// <summary>
	/// Int category, failure outcome; differs from intSuccess only in the result text and its red
	/// colour.
	/// </summary>
	public void intFailure()
	{
		// LANG is read again on every call, so a language change in PlayerPrefs takes effect on
		// the next test without resetting this component.
		if (PlayerPrefs.GetInt("LANG") == 1)
		{
			//EN
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextInt;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Failed!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x00, 0x00, 0xFF);
		}
		else
		{
			//HU
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextIntHU;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Nem sikerült!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x00, 0x00, 0xFF);
		}



		testWindow.transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = spriteNameInt;
		testWindow.SetActive(true);
	}
	/// <summary>
	/// Agi category, success outcome, using the Agi title pair and spriteNameAgi.
	/// </summary>
	public void agiSuccess()
	{
		if (PlayerPrefs.GetInt("LANG") == 1)
		{
			//EN
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextAgi;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Success!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x8E, 0x00, 0xFF);
		}
		else
		{
			//HU
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextAgiHU;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Sikerült!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x8E, 0x00, 0xFF);
		}

		testWindow.transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = spriteNameAgi;
		testWindow.SetActive(true);
	}
	/// <summary>
	/// Agi category, failure outcome; same fields as agiSuccess, failure text in red.
	/// </summary>
	public void agiFailure()
	{
		if (PlayerPrefs.GetInt("LANG") == 1)
		{
			//EN
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextAgi;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Failed!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x00, 0x00, 0xFF);
		}
		else
		{
			//HU
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextAgiHU;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Nem sikerült!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x00, 0x00, 0xFF);
		}



		testWindow.transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = spriteNameAgi;
		testWindow.SetActive(true);
	}
	/// <summary>
	/// Sen category, success outcome, using the Sen title pair and spriteNameSen.
	/// </summary>
	public void senSuccess()
	{
		if (PlayerPrefs.GetInt("LANG") == 1)
		{
			//EN
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextSen;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Success!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x8E, 0x00, 0xFF);
		}
		else
		{
			//HU
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextSenHU;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Sikerült!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x8E, 0x00, 0xFF);
		}

		testWindow.transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = spriteNameSen;
		testWindow.SetActive(true);
	}
	/// <summary>
	/// Sen category, failure outcome; same fields as senSuccess, failure text in red.
	/// </summary>
	public void senFailure()
	{
		if (PlayerPrefs.GetInt("LANG") == 1)
		{
			//EN
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextSen;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Failed!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x00, 0x00, 0xFF);
		}
		else
		{
			//HU
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextSenHU;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Nem sikerült!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x00, 0x00, 0xFF);
		}



		testWindow.transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = spriteNameSen;
		testWindow.SetActive(true);
	}

	/// <summary>
	/// Hp category, success outcome, reading titleTextHp, titleTextHpHU and spriteNameHp.
	/// </summary>
	public void hpSuccess()
	{
		if (PlayerPrefs.GetInt("LANG") == 1)
		{
			//EN
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextHp;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Success!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x8E, 0x00, 0xFF);
		}
		else
		{
			//HU
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextHpHU;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Sikerült!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x8E, 0x00, 0xFF);
		}

		testWindow.transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = spriteNameHp;
		testWindow.SetActive(true);
	}
	/// <summary>
	/// Hp category, failure outcome; same fields as hpSuccess, failure text in red.
	/// </summary>
	public void hpFailure()
	{
		if (PlayerPrefs.GetInt("LANG") == 1)
		{
			//EN
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextHp;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Failed!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x00, 0x00, 0xFF);
		}
		else
		{
			//HU
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextHpHU;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Nem sikerült!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x00, 0x00, 0xFF);
		}



		testWindow.transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = spriteNameHp;
		testWindow.SetActive(true);
	}

	/// <summary>
	/// Item category, success outcome; the Item fields fill the window exactly as the other
	/// categories' fields do in the other methods.
	/// </summary>
	public void itemSuccess()
	{
		if (PlayerPrefs.GetInt("LANG") == 1)
		{
			//EN
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextItem;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Success!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x8E, 0x00, 0xFF);
		}
		else
		{
			//HU
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextItemHU;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Sikerült!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x8E, 0x00, 0xFF);
		}

		testWindow.transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = spriteNameItem;
		testWindow.SetActive(true);
	}
	/// <summary>
	/// Item category, failure outcome; same fields as itemSuccess, failure text in red.
	/// </summary>
	public void itemFailure()
	{
		if (PlayerPrefs.GetInt("LANG") == 1)
		{
			//EN
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextItem;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Failed!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x00, 0x00, 0xFF);
		}
		else
		{
			//HU
			testWindow.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = titleTextItemHU;
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().text = "Nem sikerült!";
			testWindow.transform.GetChild(2).gameObject.GetComponent<UILabel>().color = new Color32(0xFF, 0x00, 0x00, 0xFF);
		}



		testWindow.transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = spriteNameItem;
		testWindow.SetActive(true);
	}
}
