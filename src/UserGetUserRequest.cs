using System;
using Thrift.Protocol;

/// <summary>
/// Body of /user/getUser: the player to show.
/// </summary>
[Serializable]
public class UserGetUserRequest : TAbstractBase, TBase
{
	/// <summary>
	/// There is no isset flag, so a missing field 1 leaves 0, which cannot be told apart from a
	/// sent 0.
	/// </summary>
	public int userId;

	public UserGetUserRequest()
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
					this.userId = iprot.ReadI32();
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
		TStruct struc = new TStruct("UserGetUserRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// userId is always written, even when it is 0.
		tField.Name = "userId";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.userId);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
