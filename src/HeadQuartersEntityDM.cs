using System;
using Thrift.Protocol;

/// <summary>
/// A headquarters building: its hit points, the range it detects enemies in and its asset.
/// </summary>
[Serializable]
public class HeadQuartersEntityDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool assetName;
	}

	private string _assetName;

	public HeadQuartersEntityDM.Isset __isset;

	public int maxBaseHP;

	/// <summary>
	/// Kept as a float but sent on the wire as a double, field 2.
	/// </summary>
	public float detectionRange;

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

	public int bundleId;

	public HeadQuartersEntityDM()
	{
	}

	/// <summary>
	/// Unknown ids and mismatched wire types are skipped. maxBaseHP, detectionRange and bundleId
	/// then keep their prior values, which are 0 on a new instance.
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
				if (tField.Type == TType.I32)
				{
					this.maxBaseHP = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Double)
				{
					// Narrowing to float drops precision. A wire value of 0.1 is stored as about
					// 0.100000001, and writing it back sends that widened float, not the original
					// double.
					this.detectionRange = (float)iprot.ReadDouble();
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
		TStruct struc = new TStruct("HeadQuartersEntityDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// maxBaseHP, detectionRange and bundleId have no flags and are always written.
		tField.Name = "maxBaseHP";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.maxBaseHP);
		oprot.WriteFieldEnd();
		tField.Name = "detectionRange";
		tField.Type = TType.Double;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.detectionRange);
		oprot.WriteFieldEnd();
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
