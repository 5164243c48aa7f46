using System;
using Thrift.Protocol;

/// <summary>
/// Server-side relic drop setting of one difficulty; the client reads none of its fields.
/// </summary>
[Serializable]
public class RelicsDropDifficultyPassDM : TAbstractBase, TBase
{
	public RelicsDropDifficultyPassDM()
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
		TStruct struc = new TStruct("RelicsDropDifficultyPassDM");
		oprot.WriteStructBegin(struc);
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
