/*
 * Drives the loading-screen canvas: Awake grabs its child parts and hides it, and Start later sets
 * the camera and picks a random localized phrase. LoadSceneBackground is the usual entry point; it
 * enables the background matching the level and then shows the canvas. Hide resets both
 * backgrounds, so each showing must choose one again. The static Instance lets other scripts reach
 * the single canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;


public class CanvasScreenSceneSplash : MonoBehaviour {

    public static CanvasScreenSceneSplash Instance;

    GameObject _myGO;
    Transform _myTransform;
    Canvas _myCanvas;
    GameObject _myBGHome;
    GameObject _myBGEvent;
    Text _myLoadingText;
    Image _myLoadingBar;

    string[] RandomSplashPhrases;

	void Awake ()
    {
        // Assigned unconditionally, so the last instance to awake wins.
        Instance = this;

        _myTransform = this.transform;
        _myGO = this.gameObject;
        _myCanvas = this.GetComponent<Canvas>();

        _myBGHome = _myTransform.Find("BackGround_HOME").gameObject;
        _myBGEvent = _myTransform.Find("BackGround_EVENT").gameObject;
        _myLoadingText = _myTransform.Find("TxtLoading").GetComponent<Text>();
        _myLoadingBar = _myTransform.Find("LoadingBar").GetComponent<Image>();

        // Starts hidden with both backgrounds off, here and not in Start, so a Show from another
        // script's Start stays; callers must pick a background through LoadSceneBackground.
        Hide();
    }
	
	/// <summary>
	/// Because Awake deactivated the object, Unity defers Start until the canvas is first shown, so
	/// the camera and phrase are set then.
	/// </summary>
	void Start ()
    {
        _myCanvas.worldCamera = Camera.main;
        // The array length must match the number of localized keys filled below, since the random
        // pick uses Length.
        RandomSplashPhrases = new string[32];
        RandomSplashPhrases[0] = Language.GetText("RAND_SPLASH_01");
        RandomSplashPhrases[1] = Language.GetText("RAND_SPLASH_02");
        RandomSplashPhrases[2] = Language.GetText("RAND_SPLASH_03");
        RandomSplashPhrases[3] = Language.GetText("RAND_SPLASH_04");
        RandomSplashPhrases[4] = Language.GetText("RAND_SPLASH_05");
        RandomSplashPhrases[5] = Language.GetText("RAND_SPLASH_06");
        RandomSplashPhrases[6] = Language.GetText("RAND_SPLASH_07");
        RandomSplashPhrases[7] = Language.GetText("RAND_SPLASH_08");
        RandomSplashPhrases[8] = Language.GetText("RAND_SPLASH_09");
        RandomSplashPhrases[9] = Language.GetText("RAND_SPLASH_10");
        RandomSplashPhrases[10] = Language.GetText("RAND_SPLASH_11");
        RandomSplashPhrases[11] = Language.GetText("RAND_SPLASH_12");
        RandomSplashPhrases[12] = Language.GetText("RAND_SPLASH_13");
        RandomSplashPhrases[13] = Language.GetText("RAND_SPLASH_14");
        RandomSplashPhrases[14] = Language.GetText("RAND_SPLASH_15");
        RandomSplashPhrases[15] = Language.GetText("RAND_SPLASH_16");
        RandomSplashPhrases[16] = Language.GetText("RAND_SPLASH_17");
        RandomSplashPhrases[17] = Language.GetText("RAND_SPLASH_18");
        RandomSplashPhrases[18] = Language.GetText("RAND_SPLASH_19");
        RandomSplashPhrases[19] = Language.GetText("RAND_SPLASH_20");
        RandomSplashPhrases[20] = Language.GetText("RAND_SPLASH_21");
        RandomSplashPhrases[21] = Language.GetText("RAND_SPLASH_22");
        RandomSplashPhrases[22] = Language.GetText("RAND_SPLASH_23");
        RandomSplashPhrases[23] = Language.GetText("RAND_SPLASH_24");
        RandomSplashPhrases[24] = Language.GetText("RAND_SPLASH_25");
        RandomSplashPhrases[25] = Language.GetText("RAND_SPLASH_26");
        RandomSplashPhrases[26] = Language.GetText("RAND_SPLASH_27");
        RandomSplashPhrases[27] = Language.GetText("RAND_SPLASH_28");
        RandomSplashPhrases[28] = Language.GetText("RAND_SPLASH_29");
        RandomSplashPhrases[29] = Language.GetText("RAND_SPLASH_30");
        RandomSplashPhrases[30] = Language.GetText("RAND_SPLASH_31");
        RandomSplashPhrases[31] = Language.GetText("RAND_SPLASH_32");

        // Random.Range with integers excludes the upper bound, giving an index from 0 to 31; the
        // chosen phrase gets "..." appended and is chosen once per instance, not on every Show.
        _myLoadingText.text = new StringBuilder().Append(RandomSplashPhrases[Random.Range(0, RandomSplashPhrases.Length)]).Append("...").ToString();
    }

    public void Show()
    {
        _myGO.SetActive(true);
    }

    public void Hide()
    {
        _myBGHome.SetActive(false);
        _myBGEvent.SetActive(false);
        _myGO.SetActive(false);
    }

    public bool IsActive()
    {
        // activeSelf reflects only this object's own flag, not whether a parent is inactive.
        return _myGO.activeSelf;
    }

    public void LoadSceneBackground(Renmera_script.LEVELS level)
    {
        _myBGHome.SetActive(level == Renmera_script.LEVELS.HOME);
        _myBGEvent.SetActive(level == Renmera_script.LEVELS.EVENT);
        // Only EVENT resets the bar to 30 percent; HOME keeps whatever fill was left from before.
        if (level == Renmera_script.LEVELS.EVENT) _myLoadingBar.fillAmount = 0.3f;

        // Levels other than HOME and EVENT still show the canvas, but with both backgrounds off.
        Show();
    }
}
