using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// Starts an event challenge: the hero instance ids of the deck, the passive items, whether the
/// event booster is used, the tickets spent by currency id and the difficulty.
/// </summary>
[Serializable]
public class EventChallengeBeginRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool eventId;

		public bool challengeId;

		public bool deck;

		public bool passiveItems;

		public bool tickets;
	}

	private string _eventId;
	private string _challengeId;
	private string[] _deck;
	private string[] _passiveItems;
	private Dictionary<string, int> _tickets;

	public EventChallengeBeginRequest.Isset __isset;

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

	public string challengeId
	{
		get
		{
			return this._challengeId;
		}
		set
		{
			this.__isset.challengeId = true;
			this._challengeId = value;
		}
	}

	public string[] deck
	{
		get
		{
			return this._deck;
		}
		set
		{
			this.__isset.deck = true;
			this._deck = value;
		}
	}

	public string[] passiveItems
	{
		get
		{
			return this._passiveItems;
		}
		set
		{
			this.__isset.passiveItems = true;
			this._passiveItems = value;
		}
	}

	/// <summary>
	/// eventBooster and challengeDifficulty have no flags and are always written. An untouched
	/// request therefore sends false and difficulty value 0.
	/// </summary>
	public bool eventBooster;

	public Dictionary<string, int> tickets
	{
		get
		{
			return this._tickets;
		}
		set
		{
			this.__isset.tickets = true;
			this._tickets = value;
		}
	}

	public ChallengeDifficulty challengeDifficulty;

	public EventChallengeBeginRequest()
	{
	}

	/// <summary>
	/// Read does not clear earlier values. A field absent from the input keeps what it had, along
	/// with its flag.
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
					this.challengeId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.List)
				{
					string[] _deck1;
					TList _list2 = iprot.ReadListBegin();
					// The array length comes from the count on the wire, and the ids keep their
					// wire order.
					_deck1 = new string[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						_deck1[_i3] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.deck = _deck1;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.List)
				{
					string[] _passiveItems5;
					TList _list6 = iprot.ReadListBegin();
					_passiveItems5 = new string[_list6.Count];
					for (int _i7 = 0; _i7 < _list6.Count; _i7++)
					{
						_passiveItems5[_i7] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.passiveItems = _passiveItems5;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.Bool)
				{
					this.eventBooster = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.Map)
				{
					Dictionary<string, int> _tickets9;
					TMap _map10 = iprot.ReadMapBegin();
					_tickets9 = new Dictionary<string, int>();
					for (int _i11 = 0; _i11 < _map10.Count; _i11++)
					{
						string _key12;
						int _val13;
						_key12 = iprot.ReadString();
						_val13 = iprot.ReadI32();
						// Stored by indexer, so a currency id repeated on the wire keeps its last
						// count. The dictionary then has fewer entries than the header's Count.
						_tickets9[_key12] = _val13;
					}
					iprot.ReadMapEnd();
					// Assigned only after the whole map is read. A read that throws part-way
					// leaves the previous tickets untouched.
					this.tickets = _tickets9;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.I32)
				{
					// No range check: an int with no named ChallengeDifficulty member is kept as
					// the raw number.
					this.challengeDifficulty = (ChallengeDifficulty)iprot.ReadI32();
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
		TStruct struc = new TStruct("EventChallengeBeginRequest");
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
		if (this.challengeId != null && this.__isset.challengeId)
		{
			tField.Name = "challengeId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.challengeId);
			oprot.WriteFieldEnd();
		}
		if (this.deck != null && this.__isset.deck)
		{
			tField.Name = "deck";
			tField.Type = TType.List;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.deck.Length));
			foreach (string _iter14 in this.deck)
			{
				oprot.WriteString(_iter14);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		if (this.passiveItems != null && this.__isset.passiveItems)
		{
			tField.Name = "passiveItems";
			tField.Type = TType.List;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.passiveItems.Length));
			foreach (string _iter15 in this.passiveItems)
			{
				oprot.WriteString(_iter15);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		tField.Name = "eventBooster";
		tField.Type = TType.Bool;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.eventBooster);
		oprot.WriteFieldEnd();
		if (this.tickets != null && this.__isset.tickets)
		{
			tField.Name = "tickets";
			tField.Type = TType.Map;
			tField.ID = 6;
			oprot.WriteFieldBegin(tField);
			// Count comes from the dictionary, and entries go out in its enumeration order, which
			// is not a promised order.
			oprot.WriteMapBegin(new TMap(TType.String, TType.I32, this.tickets.Count));
			foreach (KeyValuePair<string, int> _iter16 in this.tickets)
			{
				oprot.WriteString(_iter16.Key);
				oprot.WriteI32(_iter16.Value);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		tField.Name = "challengeDifficulty";
		tField.Type = TType.I32;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.challengeDifficulty);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
