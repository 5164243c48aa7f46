using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// Visuals of an effect: the assets shown on the caster (self), on the target, at the target
/// location and when the effect starts (init), its sounds, and the special effect its status shows.
/// </summary>
[Serializable]
public class AssetDefDM : TAbstractBase, TBase
{
	/// <summary>
	/// Set flags for the reference-typed members. Write sends a string or list field only when its
	/// flag is set and the value is non-null. Assigning null through a setter still sets the flag,
	/// but the field is then left out.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool selfAssetName;

		public bool targetAssetName;

		public bool locationAssetName;

		public bool initAssetName;

		public bool soundAssetList;
	}

	private string _selfAssetName;
	private string _targetAssetName;
	private string _locationAssetName;
	private string _initAssetName;
	private List<SoundAssetDM> _soundAssetList;

	public AssetDefDM.Isset __isset;

	public string selfAssetName
	{
		get
		{
			return this._selfAssetName;
		}
		set
		{
			this.__isset.selfAssetName = true;
			this._selfAssetName = value;
		}
	}

	/// <summary>
	/// Bundle ids have no set flag. Write always sends them, so an id that was never assigned goes
	/// out as 0.
	/// </summary>
	public int selfBundleId;

	public string targetAssetName
	{
		get
		{
			return this._targetAssetName;
		}
		set
		{
			this.__isset.targetAssetName = true;
			this._targetAssetName = value;
		}
	}

	public int targetBundleId;

	public string locationAssetName
	{
		get
		{
			return this._locationAssetName;
		}
		set
		{
			this.__isset.locationAssetName = true;
			this._locationAssetName = value;
		}
	}

	public int locationBundleId;

	public string initAssetName
	{
		get
		{
			return this._initAssetName;
		}
		set
		{
			this.__isset.initAssetName = true;
			this._initAssetName = value;
		}
	}

	public int initBundleId;

	public List<SoundAssetDM> soundAssetList
	{
		get
		{
			return this._soundAssetList;
		}
		set
		{
			this.__isset.soundAssetList = true;
			this._soundAssetList = value;
		}
	}

	public StatusSpecialEffect statusSpecialEffect;

	public AssetDefDM()
	{
	}

	/// <summary>
	/// Reads fields until the Stop marker. Each field is matched on both id and wire type. An
	/// unknown id, or a known id with another type, is skipped and the member keeps its value.
	/// Nothing is reset first, so a reused instance keeps earlier values for fields absent from
	/// this input.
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
					this.selfAssetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.selfBundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.String)
				{
					this.targetAssetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.targetBundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.String)
				{
					this.locationAssetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.I32)
				{
					this.locationBundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.String)
				{
					this.initAssetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.I32)
				{
					this.initBundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.List)
				{
					List<SoundAssetDM> _soundAssetList1;
					TList _list2 = iprot.ReadListBegin();
					// A new list is built for each read. It replaces soundAssetList only after the
					// list end is read, so a failure partway through leaves the previous list in
					// place.
					_soundAssetList1 = new List<SoundAssetDM>();
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						SoundAssetDM _elem4;
						_elem4 = new SoundAssetDM();
						_elem4.Read(iprot);
						_soundAssetList1.Add(_elem4);
					}
					iprot.ReadListEnd();
					this.soundAssetList = _soundAssetList1;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 10:
				if (tField.Type == TType.I32)
				{
					// The cast does not check the number. A value with no StatusSpecialEffect
					// member is stored as it is.
					this.statusSpecialEffect = (StatusSpecialEffect)iprot.ReadI32();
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

	/// <summary>
	/// The field ids and wire types here must match the cases in Read. A mismatch makes the reader
	/// skip the field and keep its old value.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("AssetDefDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.selfAssetName != null && this.__isset.selfAssetName)
		{
			tField.Name = "selfAssetName";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.selfAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "selfBundleId";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.selfBundleId);
		oprot.WriteFieldEnd();
		if (this.targetAssetName != null && this.__isset.targetAssetName)
		{
			tField.Name = "targetAssetName";
			tField.Type = TType.String;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.targetAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "targetBundleId";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.targetBundleId);
		oprot.WriteFieldEnd();
		if (this.locationAssetName != null && this.__isset.locationAssetName)
		{
			tField.Name = "locationAssetName";
			tField.Type = TType.String;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.locationAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "locationBundleId";
		tField.Type = TType.I32;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.locationBundleId);
		oprot.WriteFieldEnd();
		if (this.initAssetName != null && this.__isset.initAssetName)
		{
			tField.Name = "initAssetName";
			tField.Type = TType.String;
			tField.ID = 7;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.initAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "initBundleId";
		tField.Type = TType.I32;
		tField.ID = 8;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.initBundleId);
		oprot.WriteFieldEnd();
		if (this.soundAssetList != null && this.__isset.soundAssetList)
		{
			tField.Name = "soundAssetList";
			tField.Type = TType.List;
			tField.ID = 9;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.soundAssetList.Count));
			foreach (SoundAssetDM _iter5 in this.soundAssetList)
			{
				_iter5.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		// statusSpecialEffect has no set flag and is always written, as its numeric value. It is 0
		// when never assigned.
		tField.Name = "statusSpecialEffect";
		tField.Type = TType.I32;
		tField.ID = 10;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.statusSpecialEffect);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
