using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// A dynamic tutorial step: the group it belongs to, the mission and wave on each side that trigger
/// it, and the pages of its popup. labelParams holds the values shown on those pages; it is set at
/// run time and never serialized.
/// </summary>
[Serializable]
public class DynamicTutorialsDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool groupKey;

		public bool lightside_missionId;

		public bool lightside_waveId;

		public bool darkside_missionId;

		public bool darkside_waveId;

		public bool popups;
	}

	private string _id;
	private string _groupKey;
	private string _lightside_missionId;
	private string _lightside_waveId;
	private string _darkside_missionId;
	private string _darkside_waveId;
	private AssetBundleDataDM[] _popups;

	public DynamicTutorialsDM.Isset __isset;

	public string id
	{
		get
		{
			return this._id;
		}
		set
		{
			this.__isset.id = true;
			this._id = value;
		}
	}

	public string groupKey
	{
		get
		{
			return this._groupKey;
		}
		set
		{
			this.__isset.groupKey = true;
			this._groupKey = value;
		}
	}

	public string lightside_missionId
	{
		get
		{
			return this._lightside_missionId;
		}
		set
		{
			this.__isset.lightside_missionId = true;
			this._lightside_missionId = value;
		}
	}

	public string lightside_waveId
	{
		get
		{
			return this._lightside_waveId;
		}
		set
		{
			this.__isset.lightside_waveId = true;
			this._lightside_waveId = value;
		}
	}

	public string darkside_missionId
	{
		get
		{
			return this._darkside_missionId;
		}
		set
		{
			this.__isset.darkside_missionId = true;
			this._darkside_missionId = value;
		}
	}

	public string darkside_waveId
	{
		get
		{
			return this._darkside_waveId;
		}
		set
		{
			this.__isset.darkside_waveId = true;
			this._darkside_waveId = value;
		}
	}

	public AssetBundleDataDM[] popups
	{
		get
		{
			return this._popups;
		}
		set
		{
			this.__isset.popups = true;
			this._popups = value;
		}
	}

	/// <summary>
	/// Read and Write never touch labelParams, and NonSerialized keeps it out of .NET binary
	/// serialization too. It is therefore null on any object that was just loaded.
	/// </summary>
	[NonSerialized]
	public List<object[]> labelParams;

	public DynamicTutorialsDM()
	{
	}

	/// <summary>
	/// Every field here is optional. A field missing from the stream keeps its previous value and
	/// isset flag, and a field of the wrong wire type is skipped rather than converted.
	/// </summary>
	public void Read(TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
		{
			TField tField = iprot.ReadFieldBegin();
			if (tField.Type == TType.Stop)
			{
				break;
			}
			switch (tField.ID)
			{
			case 1:
				if (tField.Type == TType.String)
				{
					this.id = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.groupKey = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.String)
				{
					this.lightside_missionId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.String)
				{
					this.lightside_waveId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.String)
				{
					this.darkside_missionId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.String)
				{
					this.darkside_waveId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.List)
				{
					AssetBundleDataDM[] _popups1;
					TList _list2 = iprot.ReadListBegin();
					// The array is sized from the count in the list header. A count of 0 gives an
					// empty array, not null.
					_popups1 = new AssetBundleDataDM[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						AssetBundleDataDM _elem4;
						// Each element is a new AssetBundleDataDM that reads its own nested
						// struct, in stream order.
						_elem4 = new AssetBundleDataDM();
						_elem4.Read(iprot);
						_popups1[_i3] = _elem4;
					}
					iprot.ReadListEnd();
					// popups is replaced only after the whole list and its end marker have been
					// read. A read that throws midway leaves the old array in place.
					this.popups = _popups1;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			default:
				TProtocolUtil.Skip(iprot, tField.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("DynamicTutorialsDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Unlike the achievement record, id here has an isset flag. Both the flag and a non-null
		// value are needed before it is written.
		if (this.id != null && this.__isset.id)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		if (this.groupKey != null && this.__isset.groupKey)
		{
			tField.Name = "groupKey";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.groupKey);
			oprot.WriteFieldEnd();
		}
		if (this.lightside_missionId != null && this.__isset.lightside_missionId)
		{
			tField.Name = "lightside_missionId";
			tField.Type = TType.String;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.lightside_missionId);
			oprot.WriteFieldEnd();
		}
		if (this.lightside_waveId != null && this.__isset.lightside_waveId)
		{
			tField.Name = "lightside_waveId";
			tField.Type = TType.String;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.lightside_waveId);
			oprot.WriteFieldEnd();
		}
		if (this.darkside_missionId != null && this.__isset.darkside_missionId)
		{
			tField.Name = "darkside_missionId";
			tField.Type = TType.String;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.darkside_missionId);
			oprot.WriteFieldEnd();
		}
		if (this.darkside_waveId != null && this.__isset.darkside_waveId)
		{
			tField.Name = "darkside_waveId";
			tField.Type = TType.String;
			tField.ID = 6;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.darkside_waveId);
			oprot.WriteFieldEnd();
		}
		// An empty array passes this check and is written as a list of length 0, which reads back
		// as an empty array.
		if (this.popups != null && this.__isset.popups)
		{
			tField.Name = "popups";
			tField.Type = TType.List;
			tField.ID = 7;
			oprot.WriteFieldBegin(tField);
			// The header count is popups.Length and every element is then written. The reader
			// allocates exactly that many entries, so the count and the loop must stay in step.
			oprot.WriteListBegin(new TList(TType.Struct, this.popups.Length));
			foreach (AssetBundleDataDM _iter5 in this.popups)
			{
				_iter5.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
