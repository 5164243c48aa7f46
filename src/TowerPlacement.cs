using System;
using Thrift.Protocol;

/// <summary>
/// A tower built (or sold) during a mission and when, for the mission report.
/// </summary>
[Serializable]
public class TowerPlacement : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool towerId;
	}

	public Isset __isset;

	public string towerId;

	/// <summary>
	/// This value has no flag and is always written, so it arrives as 0 when never assigned.
	/// </summary>
	public long placementTs;

	public TowerPlacement()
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
					this.towerId = iprot.ReadString();
					this.__isset.towerId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I64)
				{
					this.placementTs = iprot.ReadI64();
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
		TStruct struc = new TStruct("TowerPlacement");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// A null towerId is omitted, so the reader keeps its own value and leaves its flag false.
		if (this.towerId != null)
		{
			tField.Name = "towerId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.towerId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "placementTs";
		tField.Type = TType.I64;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI64(this.placementTs);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
