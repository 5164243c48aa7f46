using System;
using Thrift.Protocol;

/// <summary>
/// Arena scenario features for one bracket: the death mark and the mortar skills and their cooldowns in
/// seconds (0 = off).
/// </summary>
[Serializable]
public class ScenarioBracketConfigDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool deathMarkSkillId;

		public bool mortarSkillId;
	}

	public Isset __isset;

	public Bracket bracket;

	/// <summary>
	/// Read from a double and narrowed to float. For example, a sent 0.1 becomes 0.1f and returns
	/// as 0.100000001490116.
	/// </summary>
	public float deathMarkCooldown;

	public string deathMarkSkillId;

	public float mortarCooldown;

	public string mortarSkillId;

	public ScenarioBracketConfigDM()
	{
	}

	/// <summary>
	/// Absent fields keep their current values, so reading into a reused object can carry over
	/// cooldowns or skill ids.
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
				if (tField.Type == TType.I32)
				{
					// Cast without a range check, so an unknown bracket number is kept as it is.
					this.bracket = (Bracket)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Double)
				{
					this.deathMarkCooldown = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.String)
				{
					this.deathMarkSkillId = iprot.ReadString();
					// The flag is set only for a correctly typed string. A skipped field leaves
					// both the flag and the id as they were.
					this.__isset.deathMarkSkillId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.Double)
				{
					// Same double-to-float narrowing as deathMarkCooldown.
					this.mortarCooldown = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.String)
				{
					this.mortarSkillId = iprot.ReadString();
					this.__isset.mortarSkillId = true;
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
		TStruct struc = new TStruct("ScenarioBracketConfigDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "bracket";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.bracket);
		oprot.WriteFieldEnd();
		// Both cooldowns are always written, 0 included, while each skill id goes out only when
		// non-null.
		tField.Name = "deathMarkCooldown";
		tField.Type = TType.Double;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.deathMarkCooldown);
		oprot.WriteFieldEnd();
		if (this.deathMarkSkillId != null)
		{
			tField.Name = "deathMarkSkillId";
			tField.Type = TType.String;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.deathMarkSkillId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "mortarCooldown";
		tField.Type = TType.Double;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.mortarCooldown);
		oprot.WriteFieldEnd();
		if (this.mortarSkillId != null)
		{
			tField.Name = "mortarSkillId";
			tField.Type = TType.String;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.mortarSkillId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
