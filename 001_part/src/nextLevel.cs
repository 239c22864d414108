/*
 * Wraps scene loads, store and community links, and quitting as public methods with no state, each
 * a single call into SceneManager or Application.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class nextLevel : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Starts the load asynchronously and discards the returned AsyncOperation, so callers cannot
    /// track progress or completion.
    /// </summary>
    public virtual void load_Aw_async() => SceneManager.LoadSceneAsync("awakenings");

    public virtual void load_Awakenings() => SceneManager.LoadScene("awakenings");

    public virtual void load_mainMenu() => SceneManager.LoadScene("mainMenu");

    public virtual void load_mainMenu_hun() => SceneManager.LoadScene("mainMenu_hun");

    public virtual void load_AwCover() => SceneManager.LoadScene("awCover");

    public virtual void load_AwCover_hun() => SceneManager.LoadScene("awCover_hun");

    public virtual void load_swCover() => SceneManager.LoadScene("swCover");

    public virtual void load_swFullCover() => SceneManager.LoadScene("swFullCover");

    public virtual void load_swCover_hun() => SceneManager.LoadScene("swCover_hun");

    public virtual void rate_App() => Application.OpenURL("http://play.google.com/store/apps/details?id=com.samplestudio.story_game");

    public virtual void openFacebook() => Application.OpenURL("http://www.facebook.com/SampleStudioGames/");

    public virtual void openForum() => Application.OpenURL("http://en.samplestudio.example/forums/?p=forums");

    public virtual void load_jadCover() => SceneManager.LoadScene("jadDemoCover");

    public virtual void load_jadFullCover() => SceneManager.LoadScene("JADFullCover");

    public virtual void load_jadCover_hun() => SceneManager.LoadScene("jadCover_hun");

    /// <summary>
    /// Loads whatever scene name is passed, which must be a scene included in the build settings.
    /// </summary>
    public virtual void next_Level(string lvl) => SceneManager.LoadScene(lvl);

    /// <summary>
    /// Reloads the active scene by its name, resetting its objects to their saved scene state.
    /// </summary>
    public virtual void restartScene() => SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    /// <summary>
    /// Has no effect when running in the Editor.
    /// </summary>
    public virtual void quitApp() => Application.Quit();
}
