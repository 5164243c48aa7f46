using System;
using Thrift.Protocol;

/// <summary>
/// Body of /ranking/missionTopRanking: the mission.
/// </summary>
[Serializable]
public class RankingMissionTopRankingRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool missionId;
	}

	/// <summary>
	/// Read sets this when field 1 arrives. Write ignores it and checks missionId for null instead.
	/// </summary>
	public Isset __isset;

	public string missionId;

	public RankingMissionTopRankingRequest()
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
					// A wrongly typed field 1 is skipped, leaving missionId and its flag as they
					// were.
					this.missionId = iprot.ReadString();
					this.__isset.missionId = true;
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
		TStruct struc = new TStruct("RankingMissionTopRankingRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// With a null missionId only the stop marker is written, so the body is an empty struct.
		if (this.missionId != null)
		{
			tField.Name = "missionId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.missionId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
