using System;
using Thrift.Protocol;

/// <summary>
/// The player's state in the arena event: the current day, the league (a Bracket as int, -1 when
/// none), the best points of the day and the arena decks.
/// </summary>
[Serializable]
public class ArenaEventBasicData : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool dayId;

		public bool decks;
	}

	private string _dayId;
	private HeroDecks _decks;

	/// <summary>
	/// There are flags only for dayId and decks. currentBracket and maxDailyEventPoints carry no
	/// set state.
	/// </summary>
	public ArenaEventBasicData.Isset __isset;

	public string dayId
	{
		get
		{
			return this._dayId;
		}
		set
		{
			this.__isset.dayId = true;
			this._dayId = value;
		}
	}

	/// <summary>
	/// Read leaves this untouched when field 2 is missing, so a new object holds 0 here, not -1.
	/// </summary>
	public int currentBracket;

	public int maxDailyEventPoints;

	public HeroDecks decks
	{
		get
		{
			return this._decks;
		}
		set
		{
			this.__isset.decks = true;
			this._decks = value;
		}
	}

	public ArenaEventBasicData()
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
					this.dayId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.currentBracket = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.maxDailyEventPoints = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.Struct)
				{
					// Each field 4 read builds a new HeroDecks, which replaces any earlier one
					// instead of merging into it.
					this.decks = new HeroDecks();
					this.decks.Read(iprot);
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
		TStruct struc = new TStruct("ArenaEventBasicData");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// dayId and decks are sent only when set and non-null. currentBracket and
		// maxDailyEventPoints are always sent, zeros included.
		if (this.dayId != null && this.__isset.dayId)
		{
			tField.Name = "dayId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.dayId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "currentBracket";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.currentBracket);
		oprot.WriteFieldEnd();
		tField.Name = "maxDailyEventPoints";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.maxDailyEventPoints);
		oprot.WriteFieldEnd();
		if (this.decks != null && this.__isset.decks)
		{
			tField.Name = "decks";
			tField.Type = TType.Struct;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			this.decks.Write(oprot);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
