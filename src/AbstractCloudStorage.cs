/*
 * Defines the shared contract for cloud key storage: subclasses write and read keys, keep a local
 * cache through AddToCache, and report every read result to listeners through a single event,
 * whose value is false when nothing was found.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class AbstractCloudStorage {



	public delegate void CloudStorageReceivedKey(object value);
	public event CloudStorageReceivedKey onCloudStorageReceivedKey;
	
	public Dictionary<string, object> keyDataCache; 

    protected void Init()
    {
		// Init must run before any cache access; subclasses call it from their constructor.
		keyDataCache = new Dictionary<string, object> (5);
    }

	public abstract void WriteKey(string key, string value);
	
	public abstract void WriteKey(string key, float value);

	public abstract void ReadKey(string key);
	
	
	/// <summary>
	/// Upserts, so writing the same key twice keeps only the latest value.
	/// </summary>
	protected void AddToCache(string key, object value) {
		if (!keyDataCache.ContainsKey(key)) {
			keyDataCache.Add(key, value);
		} else {
			keyDataCache[key] = value;
		}

	}

	/// <summary>
	/// The base handler ignores the data and always reports false.
	/// </summary>
	protected virtual void RetrievedKeyFromServer(object data) {
		CallReceivedDataTrigger(false);
	}


	protected void CallReceivedDataTrigger(object value) {
		// With no subscribers the result is silently dropped.
		if (onCloudStorageReceivedKey != null) {
			onCloudStorageReceivedKey(value);
		}
	}
	
}
