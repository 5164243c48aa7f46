using System;
using Thrift.Protocol;

/// <summary>
/// A day of an event: its event, its position in the event and when it ends (server milliseconds).
/// </summary>
[Serializable]
public class EventDayDM : TAbstractBase, TBase
{
	/// <summary>
	/// Flags cover the two string fields only. dayIndex and endTs have none and are always written,
	/// as 0 when never set.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool eventId;
	}

	private string _id;
	private string _eventId;

	public EventDayDM.Isset __isset;

	public string id
	{
		get
		{
			return this._id;
		}
		set
		{
			this.__isset.id = true;
			this._id = value;
		}
	}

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

	public int dayIndex;

	public long endTs;

	public EventDayDM()
	{
	}

	/// <summary>
	/// Read does not clear fields first, so reading into a reused object keeps the old value of any
	/// field the stream leaves out.
	/// </summary>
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
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.eventId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				// A type mismatch here skips the value instead of failing the read, and dayIndex
				// keeps its previous value.
				if (tField.Type == TType.I32)
				{
					this.dayIndex = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I64)
				{
					this.endTs = iprot.ReadI64();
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
		TStruct struc = new TStruct("EventDayDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Writing needs both the flag and a non-null value, so a null assigned through the setter
		// is omitted.
		if (this.id != null && this.__isset.id)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		if (this.eventId != null && this.__isset.eventId)
		{
			tField.Name = "eventId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.eventId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "dayIndex";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.dayIndex);
		oprot.WriteFieldEnd();
		tField.Name = "endTs";
		tField.Type = TType.I64;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI64(this.endTs);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
