using System;
using Thrift.Protocol;

/// <summary>
/// Reports a consumable used in an event challenge, with the lives taken so far.
/// </summary>
[Serializable]
public class EventUseItemRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool eventId;

		public bool itemId;
	}

	private string _eventId;
	private string _itemId;

	public EventUseItemRequest.Isset __isset;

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

	public string itemId
	{
		get
		{
			return this._itemId;
		}
		set
		{
			this.__isset.itemId = true;
			this._itemId = value;
		}
	}

	/// <summary>
	/// A plain field with no isset flag: it reads as 0 when the sender left it out, and Write
	/// always sends it.
	/// </summary>
	public int livesTaken;

	public EventUseItemRequest()
	{
	}

	/// <summary>
	/// Field ids 1 to 3 match the ones Write uses; a field of an unexpected type is skipped and
	/// leaves the member as it was.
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
					this.eventId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.itemId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.livesTaken = iprot.ReadI32();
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
	/// eventId and itemId are left out when null or never set; livesTaken always goes out, even
	/// when 0.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("EventUseItemRequest");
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
		if (this.itemId != null && this.__isset.itemId)
		{
			tField.Name = "itemId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.itemId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "livesTaken";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.livesTaken);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
