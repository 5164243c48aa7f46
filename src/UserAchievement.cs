using System;
using Thrift.Protocol;

/// <summary>
/// An achievement another player has, with its rarity (the share of players who have it, 0 to 1).
/// </summary>
[Serializable]
public class UserAchievement : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool achievementId;
	}

	public Isset __isset;

	public string achievementId;

	public float rarity;

	public UserAchievement()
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
					this.achievementId = iprot.ReadString();
					this.__isset.achievementId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Double)
				{
					// The wire carries a double that is narrowed to float here and widened again
					// in Write. A round trip can therefore change digits beyond float precision.
					this.rarity = (float)iprot.ReadDouble();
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
		TStruct struc = new TStruct("UserAchievement");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.achievementId != null)
		{
			tField.Name = "achievementId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.achievementId);
			oprot.WriteFieldEnd();
		}
		// The rarity field has no isset flag and is always written, 0 when never assigned.
		tField.Name = "rarity";
		tField.Type = TType.Double;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.rarity);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
