/*
 * Shows a rewarded IronSource video on request: Awake sets the credentials and the singleton, and
 * Start initialises the SDK with them. doAdReward then polls ad availability in a coroutine behind
 * a loading indicator.
 */
using System.Collections;
using UnityEngine;

public class AdControllerIronSource : MonoBehaviour {

    private string _ironSourceAppKey;
    private string _uniqueUserId;

    public static AdControllerIronSource Instance;

    void Awake()
    {
        _ironSourceAppKey = "YOUR_IRONSOURCE_APP_KEY";
        _uniqueUserId = "MagnateUser";

        // The first instance keeps the static slot; later ones do not replace it.
        if (Instance == null)
        {
            Instance = this;
        }
    }

	// Use this for initialization
	void Start () {
        IronSource.Agent.setUserId(_uniqueUserId);
        IronSource.Agent.init(_ironSourceAppKey);
	}

    public void doAdReward()
    {
        StartCoroutine(LaunchAd());
    }

    IEnumerator LaunchAd()
    {
        Renmera_script.ShowLoader(true);

        // Up to 5 checks spaced 0.75 seconds apart, so about 3.75 seconds before giving up.
        byte numTrying = 5;

        do
        {
            if (IronSource.Agent.isRewardedVideoAvailable())
            {
                Renmera_script.ShowLoader(false);
                IronSource.Agent.showRewardedVideo();
                // Zero ends the loop right after the video is shown.
                numTrying = 0;
            }
            else
            {
                numTrying--;
                yield return new WaitForSeconds(0.75f);
            }
        } while (numTrying > 0);

        // Hides the loader on both paths, including after all 5 checks failed.
        Renmera_script.ShowLoader(false);
    }

    public void VerifyIronsource()
    {
        Debug.Log("CHECKING IRONSOURCE!");
        IronSource.Agent.validateIntegration();
    }
}
