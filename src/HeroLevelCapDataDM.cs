using System;
using Thrift.Protocol;

/// <summary>
/// Level cap and skill of a hero at one upgrade (evolution) level.
/// </summary>
[Serializable]
public class HeroLevelCapDataDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool skillId;
	}

	private string _skillId;

	public HeroLevelCapDataDM.Isset __isset;

	/// <summary>
	/// No flag: a levelCap missing from the wire stays 0, and Write still sends it.
	/// </summary>
	public int levelCap;

	public string skillId
	{
		get
		{
			return this._skillId;
		}
		set
		{
			this.__isset.skillId = true;
			this._skillId = value;
		}
	}

	public HeroLevelCapDataDM()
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
					this.levelCap = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.skillId = iprot.ReadString();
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
		TStruct struc = new TStruct("HeroLevelCapDataDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// levelCap is written every time; skillId is the only field that can be left out.
		tField.Name = "levelCap";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.levelCap);
		oprot.WriteFieldEnd();
		// skillId is sent only when it was assigned and is not null.
		if (this.skillId != null && this.__isset.skillId)
		{
			tField.Name = "skillId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.skillId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
