using System;
using Thrift.Protocol;

/// <summary>
/// A fast level-up step: its order (from 1), how many levels it gives (-1 for up to the level cap)
/// and the time it stands for.
/// </summary>
[Serializable]
public class FastLevelUpStepsDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool stepId;
	}

	private string _stepId;

	public FastLevelUpStepsDM.Isset __isset;

	public string stepId
	{
		get
		{
			return this._stepId;
		}
		set
		{
			this.__isset.stepId = true;
			this._stepId = value;
		}
	}

	/// <summary>
	/// Counts from 1 and picks the multipliers at index order - 1 in FastLevelUpSetupDM; order 2
	/// uses index 1. An absent order reads as 0.
	/// </summary>
	public int order;

	/// <summary>
	/// Must be checked for -1 before it is added to a hero level, or the sum would be one level
	/// lower instead of the cap.
	/// </summary>
	public int levels;

	/// <summary>
	/// It has no isset flag, so a message without it gives 0.
	/// </summary>
	public int totalSeconds;

	public FastLevelUpStepsDM()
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
					this.stepId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.order = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.levels = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.totalSeconds = iprot.ReadI32();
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
	/// stepId is left out when null or never set; order, levels and totalSeconds always go out,
	/// even when 0.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("FastLevelUpStepsDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.stepId != null && this.__isset.stepId)
		{
			tField.Name = "stepId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.stepId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "order";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.order);
		oprot.WriteFieldEnd();
		tField.Name = "levels";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.levels);
		oprot.WriteFieldEnd();
		tField.Name = "totalSeconds";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.totalSeconds);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
