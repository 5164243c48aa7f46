using System;
using Thrift.Protocol;

/// <summary>
/// Debris that blocks a tower spot: the localization keys of its name and description and its
/// asset.
/// </summary>
[Serializable]
public class DebrisEntityDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool name;

		public bool description;

		public bool assetName;
	}

	private string _name;
	private string _description;
	private string _assetName;

	/// <summary>
	/// Flags are raised by the setters. bundleId has none and is written on every Write, as 0 when
	/// never read.
	/// </summary>
	public DebrisEntityDM.Isset __isset;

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

	public string description
	{
		get
		{
			return this._description;
		}
		set
		{
			this.__isset.description = true;
			this._description = value;
		}
	}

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
	/// Unflagged, so it is 0 both when field 4 was absent and when it arrived with a wire type
	/// other than I32.
	/// </summary>
	public int bundleId;

	public DebrisEntityDM()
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
			// Fields are matched by ID, not by order. Mismatched wire types and unknown IDs are
			// skipped, leaving earlier values and flags unchanged.
			switch (tField.ID)
			{
			case 1:
				if (tField.Type == TType.String)
				{
					this.name = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.description = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.String)
				{
					this.assetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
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
		TStruct struc = new TStruct("DebrisEntityDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Strings are written only with a raised flag and a non-null value, so assigning null
		// through the setter still drops them.
		if (this.name != null && this.__isset.name)
		{
			tField.Name = "name";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.name);
			oprot.WriteFieldEnd();
		}
		if (this.description != null && this.__isset.description)
		{
			tField.Name = "description";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.description);
			oprot.WriteFieldEnd();
		}
		if (this.assetName != null && this.__isset.assetName)
		{
			tField.Name = "assetName";
			tField.Type = TType.String;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.assetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "bundleId";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.bundleId);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
