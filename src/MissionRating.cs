using System;
using Thrift.Protocol;

/// <summary>
/// The rating the player gave a mission, from the profile.
/// </summary>
[Serializable]
public class MissionRating : TAbstractBase, TBase
{
	/// <summary>
	/// There are no __isset flags here. A missing rating reads as 0 and is always written back, so
	/// absent and 0 look the same.
	/// </summary>
	public int rating;

	public MissionRating()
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
				// A rating sent with another wire type is skipped, leaving the old value.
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
		TStruct struc = new TStruct("MissionRating");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "rating";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.rating);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
