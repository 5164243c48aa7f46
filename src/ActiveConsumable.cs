using System;
using Thrift.Protocol;

/// <summary>
/// A consumable active in the user profile. No field of it is read by the game, so every field is
/// skipped on read.
/// </summary>
[Serializable]
public class ActiveConsumable : TAbstractBase, TBase
{
	public ActiveConsumable()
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
			TProtocolUtil.Skip(iprot, tField.Type);
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("ActiveConsumable");
		oprot.WriteStructBegin(struc);
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
