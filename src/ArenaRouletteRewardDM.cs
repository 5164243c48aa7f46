using System;
using Thrift.Protocol;

/// <summary>
/// Server table entry of the arena roulette rewards. No field of it is read by the game, so every
/// field is skipped on read.
/// </summary>
[Serializable]
public class ArenaRouletteRewardDM : TAbstractBase, TBase
{
	public ArenaRouletteRewardDM()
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
		TStruct struc = new TStruct("ArenaRouletteRewardDM");
		oprot.WriteStructBegin(struc);
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
