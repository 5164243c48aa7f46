using System;
using Thrift.Protocol;

/// <summary>
/// A promotion screen: its art, priority, the hero level range it targets, how many times it is shown
/// at most and the time (milliseconds) between two showings.
/// </summary>
[Serializable]
public class PromotionDM : TAbstractBase, TBase
{
	/// <summary>
	/// Only id and assetName have a flag. The numbers read as 0 when absent, so a missing maxTimes
	/// or frequency cannot be told from a real 0.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool assetName;
	}

	public Isset __isset;

	public string id;

	public string assetName;

	public int bundleId;

	public int priority;

	public int minLvl;

	public int maxLvl;

	public int maxTimes;

	/// <summary>
	/// Kept 64-bit (I64) on the wire. Narrowing it to int would overflow past 2,147,483,647 ms,
	/// about 24.8 days.
	/// </summary>
	public long frequency;

	public PromotionDM()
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
			switch (tField.ID)
			{
			case 1:
				if (tField.Type == TType.String)
				{
					this.id = iprot.ReadString();
					this.__isset.id = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.assetName = iprot.ReadString();
					this.__isset.assetName = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.bundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.priority = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.I32)
				{
					// minLvl and maxLvl are read independently; nothing here checks that minLvl is
					// no greater than maxLvl.
					this.minLvl = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.I32)
				{
					this.maxLvl = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.I32)
				{
					this.maxTimes = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.I64)
				{
					this.frequency = iprot.ReadI64();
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
		TStruct struc = new TStruct("PromotionDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.id != null)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		if (this.assetName != null)
		{
			tField.Name = "assetName";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.assetName);
			oprot.WriteFieldEnd();
		}
		// All six numbers are always written, even when never set.
		tField.Name = "bundleId";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.bundleId);
		oprot.WriteFieldEnd();
		tField.Name = "priority";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.priority);
		oprot.WriteFieldEnd();
		tField.Name = "minLvl";
		tField.Type = TType.I32;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.minLvl);
		oprot.WriteFieldEnd();
		tField.Name = "maxLvl";
		tField.Type = TType.I32;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.maxLvl);
		oprot.WriteFieldEnd();
		tField.Name = "maxTimes";
		tField.Type = TType.I32;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.maxTimes);
		oprot.WriteFieldEnd();
		tField.Name = "frequency";
		tField.Type = TType.I64;
		tField.ID = 8;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI64(this.frequency);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
