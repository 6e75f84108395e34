/*
 * Starts AppsFlyer only after the analytics controller reports that DDNA has started. Start
 * subscribes the handler to that event. The handler sets debug and sandbox mode, initializes the
 * SDK, raises this class's own static event for dependents, and then unsubscribes itself.
 */
using UnityEngine;

public class AppsFlyerManager : MonoBehaviour
{

    public delegate void StartedAppsFlyer();
    /// <summary>
    /// This is static, so listeners attach without an instance reference. It is raised only after
    /// the SDK init calls.
    /// </summary>
    public static event StartedAppsFlyer OnStartedAppsFlyer;



    public void Start()
    {
        AnalyticController.OnStartedDDNA += StartAppsFlyer;
    }


    private void StartAppsFlyer()
    {

        #region IS SANDBOX

        // Non-production builds always get debug and sandbox mode. Production turns debug off,
        // tags the DeltaDNA user ID as the customer ID, and uses sandbox only when the flag is
        // set.
        if (!Renmera_script.IsProduction())
        {
            AppsFlyer.setIsDebug(true);
            AppsFlyer.setIsSandbox(true);
        }

        else
        {
            AppsFlyer.setIsDebug(false);

            AppsFlyer.setCustomerUserID(DeltaDNA.DDNA.Instance.UserID);
            //DEBUG
            if (Renmera_script.MG_APP_IS_SANDBOX)
            {
                Debug.Log("[Plugin] Appsflyer - IS SANDBOX");
                AppsFlyer.setIsSandbox(true);
            }
        }


        #endregion

        // Init AF
        AppsFlyer.init("YOUR_DEV_KEY");
        AppsFlyer.setAppID("YOUR_APP_ID");
        AppsFlyer.loadConversionData("StartUp");
        AppsFlyer.setGCMProjectNumber("YOUR_GCM_PROJECT_NUMBER");

        // 💡 suscribete a recibir la señal de que el AF estaá OK
        if (OnStartedAppsFlyer != null)
            OnStartedAppsFlyer();

        if (MainController.instance.DEBUGLOG)
        {
            Debug.Log("<color='orange'>**** [Plugin INIT] [APPSFLYER] Entro en el AppsFLYER! User ID: " + AppsFlyer.getAppsFlyerId() + ", DDNA uid: " + DeltaDNA.DDNA.Instance.UserID + "</color>");
        }

        // Unsubscribing keeps initialization to a single run if the DDNA event fires again.
        AnalyticController.OnStartedDDNA -= StartAppsFlyer;

    }
}
