using System;
using Thrift.Protocol;

/// <summary>
/// Body of /social/getInbox: the time of the last update the client has.
/// </summary>
[Serializable]
public class SocialGetInboxRequest : TAbstractBase, TBase
{
	/// <summary>
	/// There is no isset flag, so a missing field and a value of 0 read the same.
	/// </summary>
	public long lastUpdate;

	public SocialGetInboxRequest()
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
				if (tField.Type == TType.I64)
				{
					this.lastUpdate = iprot.ReadI64();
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
		TStruct struc = new TStruct("SocialGetInboxRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Always written, even if never assigned; the server then receives 0.
		tField.Name = "lastUpdate";
		tField.Type = TType.I64;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI64(this.lastUpdate);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
