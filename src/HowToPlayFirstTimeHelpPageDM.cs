using System;
using Thrift.Protocol;

/// <summary>
/// A step of the help shown the first time an event is played: its position and the event screen it
/// shows.
/// </summary>
[Serializable]
public class HowToPlayFirstTimeHelpPageDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool content_eventScreenId;
	}

	/// <summary>
	/// Raised only by Read. Write checks content_eventScreenId for null instead.
	/// </summary>
	public Isset __isset;

	/// <summary>
	/// No flag: a missing order stays 0 and is still written as 0.
	/// </summary>
	public int order;

	public string content_eventScreenId;

	public HowToPlayFirstTimeHelpPageDM()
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
					this.order = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.content_eventScreenId = iprot.ReadString();
					this.__isset.content_eventScreenId = true;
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
		TStruct struc = new TStruct("HowToPlayFirstTimeHelpPageDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "order";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.order);
		oprot.WriteFieldEnd();
		// An empty screen id is still written; only null omits it.
		if (this.content_eventScreenId != null)
		{
			tField.Name = "content_eventScreenId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.content_eventScreenId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
