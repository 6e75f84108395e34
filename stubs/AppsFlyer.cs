// Stand-in for the AppsFlyer attribution SDK: nothing is sent; it keeps the settings it is given,
// and init makes the AppsFlyer id.
using System;

public static class AppsFlyer
{
    public static bool isDebug;
    public static bool isSandbox;
    public static string customerUserID;
    public static string devKey;
    public static string appID;
    public static string conversionDataCallbackObject;
    public static string gcmProjectNumber;
    static string _appsFlyerId;

    public static void setIsDebug(bool value)
    {
        isDebug = value;
    }

    public static void setIsSandbox(bool value)
    {
        isSandbox = value;
    }

    public static void setCustomerUserID(string id)
    {
        customerUserID = id;
    }

    public static void init(string key)
    {
        devKey = key;
        _appsFlyerId = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + "-" + new Random().Next(1000000, 10000000);
    }

    public static void setAppID(string id)
    {
        appID = id;
    }

    public static void loadConversionData(string callbackObject)
    {
        conversionDataCallbackObject = callbackObject;
    }

    public static void setGCMProjectNumber(string number)
    {
        gcmProjectNumber = number;
    }

    public static string getAppsFlyerId()
    {
        return _appsFlyerId;
    }
}
