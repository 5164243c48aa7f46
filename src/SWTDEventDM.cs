using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// A timed event: its kind and state, when it started and ends (server milliseconds), and the free and
/// paid currencies (tickets) it uses. Its days are the EventDayDM entries with its id.
/// </summary>
[Serializable]
public class SWTDEventDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool startTimestamp;

		public bool free_CurrencyId;

		public bool paid_CurrencyId;
	}

	/// <summary>
	/// There are no flags for sWTDEventType, state or endTimeTs. Those are value types and are
	/// always written.
	/// </summary>
	public Isset __isset;

	public string id;

	public SWTDEventType sWTDEventType;

	public SWTDEventState state;

	/// <summary>
	/// Kept as a string while endTimeTs is an I64. Nothing here converts one into the other.
	/// </summary>
	public string startTimestamp;

	public long endTimeTs;

	public string free_CurrencyId;

	public string paid_CurrencyId;

	public SWTDEventDM()
	{
	}

	/// <summary>
	/// Localized name, read with the key id + "_name".
	/// </summary>
	public string name
	{
		get { return Singleton<AppLocalization>.instance.Get(this.id + "_name"); }
	}

	/// <summary>
	/// Localized description, read with the key id + "_description".
	/// </summary>
	public string description
	{
		get { return Singleton<AppLocalization>.instance.Get(this.id + "_description"); }
	}

	/// <summary>
	/// The last day of this event: the day with the highest dayIndex among the days of this event in
	/// the day table of its kind (arena or other events); null when it has none.
	/// </summary>
	public EventDayDM GetLastDayDm()
	{
		// ARENA events take their days from arenaEventDaysDM and every other type from
		// eventDaysDM, so a day filed in the other table is not found.
		Dictionary<string, EventDayDM> days = this.sWTDEventType == SWTDEventType.ARENA ? ClientDataModel.current.arenaEventDaysDM : ClientDataModel.current.eventDaysDM;
		EventDayDM lastDay = null;
		// Every day of the table is scanned, so the cost grows with all days of that kind, not
		// only this event's.
		foreach (EventDayDM day in days.Values)
		{
			// Strict > keeps the first day met when two share the highest dayIndex, so the winner
			// then depends on the dictionary's enumeration order.
			if (day.eventId == this.id && (lastDay == null || day.dayIndex > lastDay.dayIndex))
			{
				lastDay = day;
			}
		}
		// Null when no day carries this event's id.
		return lastDay;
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
				if (tField.Type == TType.String)
				{
					this.id = iprot.ReadString();
					this.__isset.id = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					// Cast without a range check. Any number other than ARENA's picks eventDaysDM
					// in GetLastDayDm.
					this.sWTDEventType = (SWTDEventType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.state = (SWTDEventState)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.String)
				{
					this.startTimestamp = iprot.ReadString();
					this.__isset.startTimestamp = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.I64)
				{
					// A wrongly typed field 5 is skipped, and endTimeTs keeps its prior value (0
					// when fresh).
					this.endTimeTs = iprot.ReadI64();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.String)
				{
					this.free_CurrencyId = iprot.ReadString();
					this.__isset.free_CurrencyId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.String)
				{
					this.paid_CurrencyId = iprot.ReadString();
					this.__isset.paid_CurrencyId = true;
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

	/// <summary>
	/// Fields go out in id order. The four strings are written only when non-null, and the rest
	/// always.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("SWTDEventDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.id != null)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		tField.Name = "sWTDEventType";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.sWTDEventType);
		oprot.WriteFieldEnd();
		tField.Name = "state";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.state);
		oprot.WriteFieldEnd();
		if (this.startTimestamp != null)
		{
			tField.Name = "startTimestamp";
			tField.Type = TType.String;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.startTimestamp);
			oprot.WriteFieldEnd();
		}
		tField.Name = "endTimeTs";
		tField.Type = TType.I64;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI64(this.endTimeTs);
		oprot.WriteFieldEnd();
		if (this.free_CurrencyId != null)
		{
			tField.Name = "free_CurrencyId";
			tField.Type = TType.String;
			tField.ID = 6;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.free_CurrencyId);
			oprot.WriteFieldEnd();
		}
		if (this.paid_CurrencyId != null)
		{
			tField.Name = "paid_CurrencyId";
			tField.Type = TType.String;
			tField.ID = 7;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.paid_CurrencyId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
