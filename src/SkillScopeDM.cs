using System;
using Thrift.Protocol;

/// <summary>
/// Where a skill applies: the kind of scope, which team it targets, and its radius, cone angle and
/// distance limit.
/// </summary>
[Serializable]
public class SkillScopeDM : TAbstractBase, TBase
{
	/// <summary>
	/// There is no Isset. Every field is written on each call, and a field missing on read keeps
	/// its default: 0, or the enum's zero value.
	/// </summary>
	public SkillScopeType skillScopeType;

	public SkillScopeTeam skillScopeTeam;

	public float radius;

	public float angle;

	public float distanceLimit;

	public SkillScopeDM()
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
				if (tField.Type == TType.I32)
				{
					// The cast does no range check, so an id the enum does not define is kept as
					// that integer.
					this.skillScopeType = (SkillScopeType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.skillScopeTeam = (SkillScopeTeam)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.Double)
				{
					// Wire doubles are narrowed to float. For example, 0.1 is stored as a float
					// and written back as 0.10000000149011612, so a round trip need not return the
					// exact value sent.
					this.radius = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.Double)
				{
					this.angle = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.Double)
				{
					this.distanceLimit = (float)iprot.ReadDouble();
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
		// Fields go out in id order 1 to 5, but Read matches fields by id, not by position.
		TStruct struc = new TStruct("SkillScopeDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "skillScopeType";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.skillScopeType);
		oprot.WriteFieldEnd();
		tField.Name = "skillScopeTeam";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.skillScopeTeam);
		oprot.WriteFieldEnd();
		tField.Name = "radius";
		tField.Type = TType.Double;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.radius);
		oprot.WriteFieldEnd();
		tField.Name = "angle";
		tField.Type = TType.Double;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.angle);
		oprot.WriteFieldEnd();
		tField.Name = "distanceLimit";
		tField.Type = TType.Double;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.distanceLimit);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
