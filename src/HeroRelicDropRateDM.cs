using System;
using Thrift.Protocol;

/// <summary>
/// Server drop rate of a kind of hero relic. No field of it is read by the game, so every field is
/// skipped on read.
/// </summary>
[Serializable]
public class HeroRelicDropRateDM : TAbstractBase, TBase
{
	public HeroRelicDropRateDM()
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
		TStruct struc = new TStruct("HeroRelicDropRateDM");
		oprot.WriteStructBegin(struc);
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
