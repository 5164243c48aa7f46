using System;
using Thrift.Protocol;

/// <summary>
/// Asks what the player collected on a past event day.
/// </summary>
[Serializable]
public class EventGetLastDayRewardsRequest : TAbstractBase, TBase
{
	/// <summary>
	/// The flag is set whenever eventDayId is assigned, including to null.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool eventDayId;
	}

	private string _eventDayId;

	public EventGetLastDayRewardsRequest.Isset __isset;

	public string eventDayId
	{
		get
		{
			return this._eventDayId;
		}
		set
		{
			this.__isset.eventDayId = true;
			this._eventDayId = value;
		}
	}

	public EventGetLastDayRewardsRequest()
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
				// A non-string field 1 is skipped, and eventDayId keeps its previous value.
				if (tField.Type == TType.String)
				{
					this.eventDayId = iprot.ReadString();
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
		TStruct struc = new TStruct("EventGetLastDayRewardsRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// The day id is left off the wire unless it is both set and non-null, so the request may
		// go out with no day id at all.
		if (this.eventDayId != null && this.__isset.eventDayId)
		{
			tField.Name = "eventDayId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.eventDayId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
