using System;
using Thrift.Protocol;

/// <summary>
/// Base cost of levelling a hero up to a level (the level is a number kept as a string).
/// </summary>
[Serializable]
public class FastLevelUpBaseCostDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool level;
	}

	private string _level;

	public FastLevelUpBaseCostDM.Isset __isset;

	/// <summary>
	/// Held as text, so it must be parsed before it can be compared with a numeric level. Write
	/// leaves it out when null or never set.
	/// </summary>
	public string level
	{
		get
		{
			return this._level;
		}
		set
		{
			this.__isset.level = true;
			this._level = value;
		}
	}

	/// <summary>
	/// Carried as a double on the wire and narrowed to a float on read; it stays 0 when absent.
	/// </summary>
	public float baseValue;

	public FastLevelUpBaseCostDM()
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
					this.level = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Double)
				{
					this.baseValue = (float)iprot.ReadDouble();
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
	/// level goes out only when set and non-null; baseValue is always written, even when 0.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("FastLevelUpBaseCostDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.level != null && this.__isset.level)
		{
			tField.Name = "level";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.level);
			oprot.WriteFieldEnd();
		}
		tField.Name = "baseValue";
		tField.Type = TType.Double;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.baseValue);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
