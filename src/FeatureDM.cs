using System;
using Thrift.Protocol;

/// <summary>
/// A game feature that can be switched on per platform from a minimum client version.
/// </summary>
[Serializable]
public class FeatureDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool minimumBinaryVersion;
	}

	private string _id;
	private string _minimumBinaryVersion;

	public FeatureDM.Isset __isset;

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

	/// <summary>
	/// Cast from the wire integer with no check; a value with no FeatureType member is kept and
	/// written back as it is.
	/// </summary>
	public FeatureType featureType;

	/// <summary>
	/// Kept as text and left out by Write when null or never set.
	/// </summary>
	public string minimumBinaryVersion
	{
		get
		{
			return this._minimumBinaryVersion;
		}
		set
		{
			this.__isset.minimumBinaryVersion = true;
			this._minimumBinaryVersion = value;
		}
	}

	/// <summary>
	/// The three platform flags have no isset flags. A message that leaves one out gives false,
	/// which reads as disabled on that platform, and Write always sends all three.
	/// </summary>
	public bool enablediOS;

	public bool enabledAndroid;

	public bool enabledAmazon;

	public FeatureDM()
	{
	}

	/// <summary>
	/// Fields are matched by id; unknown ids and wrong types are skipped, so fields this class does
	/// not know are passed over without error.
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
				if (tField.Type == TType.I32)
				{
					this.featureType = (FeatureType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.String)
				{
					this.minimumBinaryVersion = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.Bool)
				{
					this.enablediOS = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.Bool)
				{
					this.enabledAndroid = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.Bool)
				{
					this.enabledAmazon = iprot.ReadBool();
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
		TStruct struc = new TStruct("FeatureDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.id != null && this.__isset.id)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		tField.Name = "featureType";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.featureType);
		oprot.WriteFieldEnd();
		if (this.minimumBinaryVersion != null && this.__isset.minimumBinaryVersion)
		{
			tField.Name = "minimumBinaryVersion";
			tField.Type = TType.String;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.minimumBinaryVersion);
			oprot.WriteFieldEnd();
		}
		tField.Name = "enablediOS";
		tField.Type = TType.Bool;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.enablediOS);
		oprot.WriteFieldEnd();
		tField.Name = "enabledAndroid";
		tField.Type = TType.Bool;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.enabledAndroid);
		oprot.WriteFieldEnd();
		tField.Name = "enabledAmazon";
		tField.Type = TType.Bool;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.enabledAmazon);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
