// Stand-in for the iCloud key-value store of the mobile-native plugin: the values are kept in
// memory; a request answers at once through OnCloudDataReceivedAction.
using System;
using System.Collections.Generic;
using SA.Common.Pattern;

public class iCloudData
{
    public iCloudData(object value)
    {
        IsEmpty = value == null;
        stringValue = value as string;
        if (value is float)
            floatValue = (float)value;
    }

    public bool IsEmpty { get; private set; }
    public string stringValue { get; private set; }
    public float floatValue { get; private set; }
}

public class iCloudManager : Singleton<iCloudManager>
{
    public static event Action<iCloudData> OnCloudDataReceivedAction;

    readonly Dictionary<string, object> _store = new Dictionary<string, object>();

    public void setString(string key, string value)
    {
        _store[key] = value;
    }

    public void setFloat(string key, float value)
    {
        _store[key] = value;
    }

    /// <summary>
    /// Answers with the stored value, or an empty record for an unknown key.
    /// </summary>
    public void requestDataForKey(string key)
    {
        object value;
        _store.TryGetValue(key, out value);
        if (OnCloudDataReceivedAction != null)
            OnCloudDataReceivedAction(new iCloudData(value));
    }
}
