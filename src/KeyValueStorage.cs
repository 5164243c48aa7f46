using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using LitJson;
using UnityEngine;

/// <summary>
/// Small key-value stores kept on the device, one per kind of data (Storage), each saved as a JSON
/// file in the persistent data folder. Values are kept as text and read back as the type asked for.
/// </summary>
public class KeyValueStorage
{
	public enum Storage
	{
		PREFERENCES,
		TUTORIAL,
		POST_TUTORIAL,
		ANALYTICS,
		PROMOTION,
		HOW_TO_PLAY_PAGES,
		EVENT_REWARDS,
		EVENT_LAST_DAY_REWARDS,
	}

	private static readonly Dictionary<Storage, KeyValueStorage> instances = new Dictionary<Storage, KeyValueStorage>();
	private static string folder;

	private readonly string filePath;
	private readonly Dictionary<string, string> values;
	private readonly object fileLock = new object();
	private int version;
	private int savedVersion;

	/// <summary>
	/// Sets the folder the stores are saved in (the persistent data folder); called once at boot.
	/// </summary>
	public static void Init()
	{
		folder = Application.persistentDataPath;
		Directory.CreateDirectory(folder);
	}

	/// <summary>
	/// The store of that kind, read from its file on first use.
	/// </summary>
	public static KeyValueStorage Instance(Storage storage)
	{
		KeyValueStorage instance;
		if (!instances.TryGetValue(storage, out instance))
		{
			if (folder == null)
			{
				Init();
			}
			instance = new KeyValueStorage(Path.Combine(folder, storage.ToString() + ".json"));
			instances.Add(storage, instance);
		}
		return instance;
	}

	private KeyValueStorage(string filePath)
	{
		this.filePath = filePath;
		values = File.Exists(filePath)
			? JsonMapper.ToObject<Dictionary<string, string>>(File.ReadAllText(filePath))
			: new Dictionary<string, string>();
	}

	public bool Contains(string key)
	{
		return values.ContainsKey(key);
	}

	/// <summary>
	/// The value stored under key, or defaultValue when there is none.
	/// </summary>
	public T GetValue<T>(string key, T defaultValue = default(T))
	{
		string text;
		if (!values.TryGetValue(key, out text) || text == null)
		{
			return defaultValue;
		}
		return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Stores value under key and saves the store now.
	/// </summary>
	public void SetValue<T>(string key, T value)
	{
		Put(key, value);
		Save(Snapshot(), ++version);
	}

	/// <summary>
	/// Stores value under key; the store is saved in the background.
	/// </summary>
	public void SetValueAsync<T>(string key, T value)
	{
		Put(key, value);
		string snapshot = Snapshot();
		int snapshotVersion = ++version;
		Task.Run(() => Save(snapshot, snapshotVersion));
	}

	public List<string> GetKeys()
	{
		return new List<string>(values.Keys);
	}

	public void RemoveAllKeys()
	{
		values.Clear();
		Save(Snapshot(), ++version);
	}

	private void Put<T>(string key, T value)
	{
		values[key] = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	private string Snapshot()
	{
		return JsonMapper.ToJson(values);
	}

	/// <summary>
	/// Writes a snapshot of the store, unless a later one was written already.
	/// </summary>
	private void Save(string json, int snapshotVersion)
	{
		lock (fileLock)
		{
			if (snapshotVersion < savedVersion)
			{
				return;
			}
			File.WriteAllText(filePath, json);
			savedVersion = snapshotVersion;
		}
	}
}
