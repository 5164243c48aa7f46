using System;
using Thrift.Protocol;

/// <summary>
/// The player's result on a past day of an arena event: rank, league and points.
/// </summary>
[Serializable]
public class EventHistoricalResult : TAbstractBase, TBase
{
	/// <summary>
	/// Only dayId has a flag. ranking, bracket and points are always written, as 0 when never set.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool dayId;
	}

	private string _dayId;

	public EventHistoricalResult.Isset __isset;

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

	public int ranking;

	public Bracket bracket;

	public int points;

	public EventHistoricalResult()
	{
	}

	/// <summary>
	/// Fields left out of the stream keep their current values, because nothing is reset before
	/// reading.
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
					this.ranking = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					// The enum travels as its int value both ways, so renumbering Bracket members
					// changes what the wire value means. Any integer is kept as is.
					this.bracket = (Bracket)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.points = iprot.ReadI32();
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
		TStruct struc = new TStruct("EventHistoricalResult");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.dayId != null && this.__isset.dayId)
		{
			tField.Name = "dayId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.dayId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "ranking";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.ranking);
		oprot.WriteFieldEnd();
		tField.Name = "bracket";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		// The value is written back as the same int, so a value read in round-trips unchanged.
		oprot.WriteI32((int)this.bracket);
		oprot.WriteFieldEnd();
		tField.Name = "points";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.points);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
