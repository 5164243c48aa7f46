using System;
using Thrift.Protocol;

/// <summary>
/// Asks for the player's results on the past days of a challenge event.
/// </summary>
[Serializable]
public class EventGetHistoricalResultRequest : TAbstractBase, TBase
{
	/// <summary>
	/// The setter sets this flag even for null, and Write needs both the flag and a non-null id.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool eventId;
	}

	private string _eventId;

	public EventGetHistoricalResultRequest.Isset __isset;

	public string eventId
	{
		get
		{
			return this._eventId;
		}
		set
		{
			this.__isset.eventId = true;
			this._eventId = value;
		}
	}

	public EventGetHistoricalResultRequest()
	{
	}

	public void Read(TProtocol iprot)
	{
		iprot.ReadStructBegin();
		// Reads until the stop field. Unknown IDs are skipped rather than failing the read.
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
				// A non-string field 1 is skipped, and eventId keeps its previous value.
				if (tField.Type == TType.String)
				{
					this.eventId = iprot.ReadString();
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
		TStruct struc = new TStruct("EventGetHistoricalResultRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.eventId != null && this.__isset.eventId)
		{
			tField.Name = "eventId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.eventId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
