using System;
using Thrift.Protocol;

/// <summary>
/// A reward level of an event day: the points that reach it and the reward set it gives.
/// </summary>
[Serializable]
public class EvenPointsRewardLevels : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool rewardSetId;
	}

	private string _rewardSetId;

	public EvenPointsRewardLevels.Isset __isset;

	/// <summary>
	/// No isset flag, so points is always written and 0 is sent rather than omitted. A message
	/// without field 1 reads back as 0.
	/// </summary>
	public int points;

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

	public EvenPointsRewardLevels()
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
				if (tField.Type == TType.I32)
				{
					this.points = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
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
		TStruct struc = new TStruct("EvenPointsRewardLevels");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "points";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.points);
		oprot.WriteFieldEnd();
		// Omitted when unset or null. A reader then keeps its previous value, which is null on a
		// fresh object.
		if (this.rewardSetId != null && this.__isset.rewardSetId)
		{
			tField.Name = "rewardSetId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.rewardSetId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
