using System;
using Thrift.Protocol;

/// <summary>
/// Outcome of a completed event challenge: the event points the server counted and the roulette
/// reward (item and the reward set it was drawn from).
/// </summary>
[Serializable]
public class EventChallengeCompleteResponseObject : TAbstractBase, TBase
{
	/// <summary>
	/// eventPoints has no flag because it is a plain int that is always sent. Only the two
	/// reference fields can be left out.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool rewardItem;

		public bool rewardSetId;
	}

	private RewardItem _rewardItem;
	private string _rewardSetId;

	public EventChallengeCompleteResponseObject.Isset __isset;

	/// <summary>
	/// Always written; 0 when the server did not assign it.
	/// </summary>
	public int eventPoints;

	public RewardItem rewardItem
	{
		get
		{
			return this._rewardItem;
		}
		set
		{
			this.__isset.rewardItem = true;
			this._rewardItem = value;
		}
	}

	public string rewardSetId
	{
		get
		{
			return this._rewardSetId;
		}
		set
		{
			this.__isset.rewardSetId = true;
			this._rewardSetId = value;
		}
	}

	public EventChallengeCompleteResponseObject()
	{
	}

	/// <summary>
	/// Unknown IDs and type mismatches are skipped. Fields absent from the input keep their
	/// previous values when an instance is reused.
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
					this.eventPoints = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Struct)
				{
					this.rewardItem = new RewardItem();
					this.rewardItem.Read(iprot);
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
		TStruct struc = new TStruct("EventChallengeCompleteResponseObject");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Written first and unconditionally; rewardItem and rewardSetId follow only if set and
		// non-null.
		tField.Name = "eventPoints";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.eventPoints);
		oprot.WriteFieldEnd();
		if (this.rewardItem != null && this.__isset.rewardItem)
		{
			tField.Name = "rewardItem";
			tField.Type = TType.Struct;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			this.rewardItem.Write(oprot);
			oprot.WriteFieldEnd();
		}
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
