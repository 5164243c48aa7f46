using System;
using Thrift.Protocol;

/// <summary>
/// One achievement of the user profile: its completion from 0 to 1. achievementDM is filled after
/// loading from the data model and is never serialized.
/// </summary>
[Serializable]
public class Achievement : TAbstractBase, TBase
{
	public float progress;

	[NonSerialized]
	public AchievementDM achievementDM;

	public Achievement()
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
				if (tField.Type == TType.Double)
				{
					this.progress = (float)iprot.ReadDouble();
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
		TStruct struc = new TStruct("Achievement");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "progress";
		tField.Type = TType.Double;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.progress);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
