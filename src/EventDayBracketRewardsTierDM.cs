using System;
using Thrift.Protocol;

/// <summary>
/// Reward set for the ranks from topRank to bottomRank of a leaderboard.
/// </summary>
[Serializable]
public class EventDayBracketRewardsTierDM : TAbstractBase, TBase
{
	/// <summary>
	/// Tracks which optional fields were assigned. Only rewardSetId has a flag; the two ranks are
	/// plain ints and are always written, as 0 when never set.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool rewardSetId;
	}

	private string _rewardSetId;

	public EventDayBracketRewardsTierDM.Isset __isset;

	public int topRank;

	public int bottomRank;

	public string rewardSetId
	{
		get
		{
			return this._rewardSetId;
		}
		set
		{
			// Setting null still marks the flag, but Write also checks for null, so a null id is
			// left off the wire.
			this.__isset.rewardSetId = true;
			this._rewardSetId = value;
		}
	}

	public EventDayBracketRewardsTierDM()
	{
	}

	public void Read(TProtocol iprot)
	{
		iprot.ReadStructBegin();
		// Fields may arrive in any order. Unknown IDs and mismatched types are skipped, and fields
		// absent from the stream keep their current values.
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
					this.topRank = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.bottomRank = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.String)
				{
					this.rewardSetId = iprot.ReadString();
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
		TStruct struc = new TStruct("EventDayBracketRewardsTierDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "topRank";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.topRank);
		oprot.WriteFieldEnd();
		tField.Name = "bottomRank";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.bottomRank);
		oprot.WriteFieldEnd();
		if (this.rewardSetId != null && this.__isset.rewardSetId)
		{
			tField.Name = "rewardSetId";
			tField.Type = TType.String;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.rewardSetId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
