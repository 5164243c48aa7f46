using System;
using Thrift.Protocol;

/// <summary>
/// An elite hero of the arena event: its stat multipliers in the arena and whether the event scene
/// offers it.
/// </summary>
[Serializable]
public class ArenaEliteHeroDM : TAbstractBase, TBase
{
	/// <summary>
	/// Tracks which reference fields were assigned. The bool and float fields have no flag and are
	/// always written.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool heroId;
	}

	private string _heroId;

	public ArenaEliteHeroDM.Isset __isset;

	public string heroId
	{
		get
		{
			return this._heroId;
		}
		set
		{
			// Any assignment marks the field set, null included. Write still drops a null, so a
			// null heroId and an unassigned one both leave field 1 off the wire.
			this.__isset.heroId = true;
			this._heroId = value;
		}
	}

	public bool displayOnScene;

	public bool isNew;

	public float atkMultiplier;

	public float hpMultiplier;

	public ArenaEliteHeroDM()
	{
	}

	/// <summary>
	/// Fields missing from the stream keep their current values, so reading into a reused object
	/// can mix old and new data. A field with a known ID but another wire type is skipped, not
	/// rejected.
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
					this.heroId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Bool)
				{
					this.displayOnScene = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.Bool)
				{
					this.isNew = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.Double)
				{
					// Sent as a double and narrowed here. A wire value of 0.1 becomes 0.1f, which
					// writes back as 0.100000001490116.
					this.atkMultiplier = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.Double)
				{
					this.hpMultiplier = (float)iprot.ReadDouble();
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
		TStruct struc = new TStruct("ArenaEliteHeroDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.heroId != null && this.__isset.heroId)
		{
			tField.Name = "heroId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.heroId);
			oprot.WriteFieldEnd();
		}
		// displayOnScene and isNew are written even when false, so the receiver cannot tell false
		// from never set.
		tField.Name = "displayOnScene";
		tField.Type = TType.Bool;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.displayOnScene);
		oprot.WriteFieldEnd();
		tField.Name = "isNew";
		tField.Type = TType.Bool;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.isNew);
		oprot.WriteFieldEnd();
		tField.Name = "atkMultiplier";
		tField.Type = TType.Double;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.atkMultiplier);
		oprot.WriteFieldEnd();
		tField.Name = "hpMultiplier";
		tField.Type = TType.Double;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.hpMultiplier);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
