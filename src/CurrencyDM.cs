using System;
using Thrift.Protocol;

/// <summary>
/// A currency: its display name (also the suffix of its localization keys), its kind and its icon
/// asset.
/// </summary>
[Serializable]
public class CurrencyDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool name;

		public bool assetName;
	}

	private string _id;
	private string _name;
	private string _assetName;

	public CurrencyDM.Isset __isset;

	public string id
	{
		get
		{
			return this._id;
		}
		set
		{
			// The flag is raised even when null is assigned, but Write still omits a null id.
			this.__isset.id = true;
			this._id = value;
		}
	}

	public string name
	{
		get
		{
			return this._name;
		}
		set
		{
			this.__isset.name = true;
			this._name = value;
		}
	}

	/// <summary>
	/// Has no flag, and Write always emits it, as (CurrencyType)0 when never read.
	/// </summary>
	public CurrencyType currencyType;

	public string assetName
	{
		get
		{
			return this._assetName;
		}
		set
		{
			this.__isset.assetName = true;
			this._assetName = value;
		}
	}

	/// <summary>
	/// Also unflagged and always written. It stays 0 unless Read found field 5 as an I32.
	/// </summary>
	public int bundleId;

	public CurrencyDM()
	{
	}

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
			// Unknown IDs and mismatched wire types are skipped, leaving existing values
			// unchanged.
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
					this.name = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					// The cast accepts any integer, even one matching no CurrencyType member.
					this.currencyType = (CurrencyType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.String)
				{
					this.assetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.I32)
				{
					this.bundleId = iprot.ReadI32();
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
		TStruct struc = new TStruct("CurrencyDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Strings are written only when their flag is raised and the value is non-null.
		if (this.id != null && this.__isset.id)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		if (this.name != null && this.__isset.name)
		{
			tField.Name = "name";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.name);
			oprot.WriteFieldEnd();
		}
		// Written unconditionally, so a record that lacked field 3 gains it on the next write.
		tField.Name = "currencyType";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.currencyType);
		oprot.WriteFieldEnd();
		if (this.assetName != null && this.__isset.assetName)
		{
			tField.Name = "assetName";
			tField.Type = TType.String;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.assetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "bundleId";
		tField.Type = TType.I32;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.bundleId);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
