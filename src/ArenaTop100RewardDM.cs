using System;
using Thrift.Protocol;

/// <summary>
/// Rewards of the arena top-100 leaderboard on one event day, by rank tier.
/// </summary>
[Serializable]
public class ArenaTop100RewardDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool eventDayId;

		public bool eventDayBracketRewardsTiersDM;
	}

	private string _eventDayId;
	private EventDayBracketRewardsTierDM[] _eventDayBracketRewardsTiersDM;

	public ArenaTop100RewardDM.Isset __isset;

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

	public EventDayBracketRewardsTierDM[] eventDayBracketRewardsTiersDM
	{
		get
		{
			return this._eventDayBracketRewardsTiersDM;
		}
		set
		{
			this.__isset.eventDayBracketRewardsTiersDM = true;
			this._eventDayBracketRewardsTiersDM = value;
		}
	}

	public ArenaTop100RewardDM()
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
				if (tField.Type == TType.String)
				{
					this.eventDayId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.List)
				{
					EventDayBracketRewardsTierDM[] _eventDayBracketRewardsTiersDM1;
					TList _list2 = iprot.ReadListBegin();
					// The array is sized from the count on the wire and filled in stream order, so
					// tier order is kept as sent. A count of 0 gives an empty array, not null.
					_eventDayBracketRewardsTiersDM1 = new EventDayBracketRewardsTierDM[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						EventDayBracketRewardsTierDM _elem4;
						_elem4 = new EventDayBracketRewardsTierDM();
						_elem4.Read(iprot);
						_eventDayBracketRewardsTiersDM1[_i3] = _elem4;
					}
					iprot.ReadListEnd();
					// Assigned only after the whole list is read, so a read that throws midway
					// leaves the earlier value in place.
					this.eventDayBracketRewardsTiersDM = _eventDayBracketRewardsTiersDM1;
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
		TStruct struc = new TStruct("ArenaTop100RewardDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.eventDayId != null && this.__isset.eventDayId)
		{
			tField.Name = "eventDayId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.eventDayId);
			oprot.WriteFieldEnd();
		}
		// A null array sends no field, while an empty one sends a list of length 0. A reader tells
		// them apart as null versus empty.
		if (this.eventDayBracketRewardsTiersDM != null && this.__isset.eventDayBracketRewardsTiersDM)
		{
			tField.Name = "eventDayBracketRewardsTiersDM";
			tField.Type = TType.List;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.eventDayBracketRewardsTiersDM.Length));
			// Every element must be non-null, because Write is called on each one.
			foreach (EventDayBracketRewardsTierDM _iter5 in this.eventDayBracketRewardsTiersDM)
			{
				_iter5.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
