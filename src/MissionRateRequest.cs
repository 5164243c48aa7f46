using System;
using Thrift.Protocol;

/// <summary>
/// Body of /mission/rate: the rating the player gave a mission.
/// </summary>
[Serializable]
public class MissionRateRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool missionId;
	}

	public Isset __isset;

	public string missionId;

	public int rating;

	public MissionRateRequest()
	{
	}

	public void Read(TProtocol iprot)
	{
		// Reading into a used instance keeps the values of fields absent from the stream.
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
					this.missionId = iprot.ReadString();
					this.__isset.missionId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.rating = iprot.ReadI32();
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
		TStruct struc = new TStruct("MissionRateRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// A null missionId is left out of the stream and reads back as unset.
		if (this.missionId != null)
		{
			tField.Name = "missionId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.missionId);
			oprot.WriteFieldEnd();
		}
		// rating is always sent, 0 included, and it is not range-checked here.
		tField.Name = "rating";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.rating);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
