using System;
using System.Collections;
using System.IO;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;

/// <summary>
/// The data model file: a header (ConnectDataModel: version, hash, asset address) followed by the
/// data model (ClientDataModel), both in Thrift's binary protocol. The game ships one in its
/// streaming assets (DataModel/DataModel.bin); the copy it uses ("dynamic") lives in the persistent
/// data folder, where it is unbundled from the shipped one or downloaded from the server.
/// </summary>
public class DataModelFile : Singleton<DataModelFile>
{
	private const string FOLDER = "DataModel";
	private const string FILE_NAME = "DataModel.bin";

	private static string BundledPath
	{
		get { return Path.Combine(Application.streamingAssetsPath, FOLDER, FILE_NAME); }
	}

	private static string DynamicPath
	{
		get { return Path.Combine(Application.persistentDataPath, FILE_NAME); }
	}

	/// <summary>
	/// Whether the dynamic copy is missing or older than the shipped file.
	/// </summary>
	public bool UnbundleNeeded()
	{
		ConnectDataModel dynamicConfig;
		ConnectDataModel bundledConfig;
		if (ReadConfig(DynamicPath, out dynamicConfig) != null)
		{
			return true;
		}
		return ReadConfig(BundledPath, out bundledConfig) == null && bundledConfig.version > dynamicConfig.version;
	}

	/// <summary>
	/// Copies the shipped file to the dynamic copy, on the work queue; cb gets null or the error.
	/// </summary>
	public void UnbundleDynamic(Action<string> cb)
	{
		WorkQueue.Do(() =>
		{
			File.Copy(BundledPath, DynamicPath, true);
			return null;
		}, response => cb(response.exception != null ? response.exception.Message : null));
	}

	/// <summary>
	/// Reads the header of the dynamic copy. OldVersion when the copy is missing or older than the
	/// shipped file.
	/// </summary>
	public AccessBase.Error ReadThriftDMConfig(out ConnectDataModel config)
	{
		AccessBase.Error error = ReadConfig(DynamicPath, out config);
		if (error != null)
		{
			return error.code == AccessBase.Error.Code.NotFound ? new AccessBase.Error(AccessBase.Error.Code.OldVersion, error.description) : error;
		}
		ConnectDataModel bundledConfig;
		if (ReadConfig(BundledPath, out bundledConfig) == null && bundledConfig.version > config.version)
		{
			return new AccessBase.Error(AccessBase.Error.Code.OldVersion, string.Format("data model version {0} is older than the shipped {1}", config.version, bundledConfig.version));
		}
		return null;
	}

	/// <summary>
	/// Reads the data model of the dynamic copy and makes it the game's (ClientDataModel.current).
	/// </summary>
	public AccessBase.Error SetLastReadThriftDM()
	{
		if (!File.Exists(DynamicPath))
		{
			return new AccessBase.Error(AccessBase.Error.Code.NotFound, "no data model file at " + DynamicPath);
		}
		ClientDataModel dataModel = new ClientDataModel();
		try
		{
			TProtocol protocol = new TBinaryProtocol(new TMemoryBuffer(File.ReadAllBytes(DynamicPath)));
			new ConnectDataModel().Read(protocol);
			dataModel.Read(protocol);
		}
		catch (Exception e)
		{
			return new AccessBase.Error(AccessBase.Error.Code.ReadError, e.Message);
		}
		dataModel.PostProcess();
		ClientDataModel.SetCurrent(dataModel);
		return null;
	}

	/// <summary>
	/// Deletes the dynamic copy (it is damaged or out of date).
	/// </summary>
	public void DiscardDynamic()
	{
		if (File.Exists(DynamicPath))
		{
			File.Delete(DynamicPath);
		}
	}

	/// <summary>
	/// Downloads the data model file from url as the new dynamic copy; cb gets null or the error.
	/// </summary>
	public void DownloadThriftDynamic(string url, Action<string> cb)
	{
		StartCoroutine(Download(url, cb));
	}

	private IEnumerator Download(string url, Action<string> cb)
	{
		WWW www = new WWW(url);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			cb(www.error);
			yield break;
		}

		byte[] bytes = www.bytes;
		ConnectDataModel config;
		AccessBase.Error error = ReadConfig(bytes, out config);
		if (error != null)
		{
			cb(error.description);
			yield break;
		}
		File.WriteAllBytes(DynamicPath, bytes);
		cb(null);
	}

	private static AccessBase.Error ReadConfig(string path, out ConnectDataModel config)
	{
		config = null;
		if (!File.Exists(path))
		{
			return new AccessBase.Error(AccessBase.Error.Code.NotFound, "no data model file at " + path);
		}
		return ReadConfig(File.ReadAllBytes(path), out config);
	}

	private static AccessBase.Error ReadConfig(byte[] bytes, out ConnectDataModel config)
	{
		config = new ConnectDataModel();
		try
		{
			config.Read(new TBinaryProtocol(new TMemoryBuffer(bytes)));
		}
		catch (Exception e)
		{
			config = null;
			return new AccessBase.Error(AccessBase.Error.Code.ReadError, e.Message);
		}
		return null;
	}
}
