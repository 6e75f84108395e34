/*
 * Backs cloud storage with iCloudManager: writes go both to iCloud and to the local cache. Reads
 * are answered from the cache when possible, otherwise requested from iCloud, and the reply is
 * converted and raised through the base event.
 */
using UnityEngine;
using SA.Common.Pattern;
 

public class IOSCloudStorageController : AbstractCloudStorage {

    public IOSCloudStorageController() {
		Init();
		iCloudManager.OnCloudDataReceivedAction += RetrievedKeyFromServer;
	}
	
	
	public override void WriteKey(string key, string value) 	{
		Singleton<iCloudManager>.Instance.setString(key, value);
		AddToCache (key, value);
	}

	public override void WriteKey(string key, float value) 	{
		Singleton<iCloudManager>.Instance.setFloat(key, value);
		AddToCache(key, value);
	}

	public override void ReadKey(string key) {
		// A cache hit raises the event synchronously, before ReadKey returns.
		if (keyDataCache.ContainsKey(key)) {
			CallReceivedDataTrigger(keyDataCache[key]);
		} else {
			
			Singleton<iCloudManager>.Instance.requestDataForKey(key);
		}

	}

	protected override void RetrievedKeyFromServer(object data) {



		// The payload must be an iCloudData, or the cast throws.
		iCloudData iCloudData = (iCloudData)data;
				
		if (iCloudData.IsEmpty) {
			CallReceivedDataTrigger(false);
		} else if (!string.IsNullOrEmpty(iCloudData.stringValue)) {
			CallReceivedDataTrigger(iCloudData.stringValue);
		} else {
			CallReceivedDataTrigger(iCloudData.floatValue);
		}
		
		
	}

}
