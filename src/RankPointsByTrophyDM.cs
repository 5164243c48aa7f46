using System;
using Thrift.Protocol;

/// <summary>
/// Rank points an achievement of one trophy type gives.
/// </summary>
[Serializable]
public class RankPointsByTrophyDM : TAbstractBase, TBase
{
	public int rankPoints;

	public RankPointsByTrophyDM()
	{
	}

	/// <summary>
	/// Only field 1 as I32 is taken. Other ids or types are skipped, and rankPoints keeps its prior
	/// value (0 when fresh).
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
					this.rankPoints = iprot.ReadI32();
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
	/// rankPoints is always sent, even when 0.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("RankPointsByTrophyDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "rankPoints";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.rankPoints);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
