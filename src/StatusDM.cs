using System;
using Thrift.Protocol;

/// <summary>
/// A status a skill leaves on an entity: the effect it applies, for how long (seconds) and which team it
/// may land on.
/// </summary>
[Serializable]
public class StatusDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool effectId;
	}

	public Isset __isset;

	public string id;

	public string effectId;

	/// <summary>
	/// The value is in seconds, sent as a double and narrowed to float on read, so precision beyond
	/// float is lost. There is no isset flag, so it is always written, as 0 if unassigned.
	/// </summary>
	public float duration;

	/// <summary>
	/// Always written; an unassigned value goes out as the enum's zero value, and any number read
	/// is cast without a range check.
	/// </summary>
	public SkillScopeTeam skillScopeTeam;

	/// <summary>
	/// The effect named by effectId, set by the client when the data model is post-processed; not
	/// sent.
	/// </summary>
	public EffectDM effect;

	public StatusDM()
	{
	}

	/// <summary>
	/// Read sets only effectId and never touches effect. Resolving effect is left to later
	/// processing.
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
					this.__isset.id = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.effectId = iprot.ReadString();
					this.__isset.effectId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.Double)
				{
					this.duration = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.skillScopeTeam = (SkillScopeTeam)iprot.ReadI32();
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
		TStruct struc = new TStruct("StatusDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// id and effectId are omitted when null; duration and skillScopeTeam always go out.
		if (this.id != null)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		if (this.effectId != null)
		{
			tField.Name = "effectId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.effectId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "duration";
		tField.Type = TType.Double;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.duration);
		oprot.WriteFieldEnd();
		tField.Name = "skillScopeTeam";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.skillScopeTeam);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
