using System;
using Thrift.Protocol;

/// <summary>
/// Mission-wide settings: the highest difficulty, the missions that unlock the second and third hero
/// slot on each side, the coins for calling a wave early and how long the wave preview shows.
/// </summary>
[Serializable]
public class MissionsControlVarsDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool lightSideSecondSlotUnlock;

		public bool lightSideThirdSlotUnlock;

		public bool darkSideSecondSlotUnlock;

		public bool darkSideThirdSlotUnlock;
	}

	public Isset __isset;

	public int maxDifficultyLevel;

	/// <summary>
	/// The four unlock fields hold mission ids. Each is null when absent from the stream and is
	/// then left out again by Write.
	/// </summary>
	public string lightSideSecondSlotUnlock;

	public string lightSideThirdSlotUnlock;

	public string darkSideSecondSlotUnlock;

	public string darkSideThirdSlotUnlock;

	public int maxCoinsPerEarlyWave;

	public float wavePreviewDuration;

	public MissionsControlVarsDM()
	{
	}

	public void Read(TProtocol iprot)
	{
		// Nothing is reset first: fields absent from the stream keep their earlier values on a
		// reused instance.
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
					// A missing maxDifficultyLevel, maxCoinsPerEarlyWave or wavePreviewDuration
					// reads as 0. They have no __isset flag to tell absent from 0.
					this.maxDifficultyLevel = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.lightSideSecondSlotUnlock = iprot.ReadString();
					this.__isset.lightSideSecondSlotUnlock = true;
				}
				else
				{
					// A field with an unexpected wire type is skipped and keeps its previous
					// value.
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.String)
				{
					this.lightSideThirdSlotUnlock = iprot.ReadString();
					this.__isset.lightSideThirdSlotUnlock = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.String)
				{
					this.darkSideSecondSlotUnlock = iprot.ReadString();
					this.__isset.darkSideSecondSlotUnlock = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.String)
				{
					this.darkSideThirdSlotUnlock = iprot.ReadString();
					this.__isset.darkSideThirdSlotUnlock = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.I32)
				{
					this.maxCoinsPerEarlyWave = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.Double)
				{
					// Sent as a double and narrowed to a float, so precision beyond float is lost
					// on read.
					this.wavePreviewDuration = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			default:
				// Unknown ids are skipped, so extra fields from a sender do not break reading.
				TProtocolUtil.Skip(iprot, tField.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("MissionsControlVarsDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Numbers are always written; the unlock strings are written only when non-null,
		// regardless of __isset.
		tField.Name = "maxDifficultyLevel";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.maxDifficultyLevel);
		oprot.WriteFieldEnd();
		if (this.lightSideSecondSlotUnlock != null)
		{
			tField.Name = "lightSideSecondSlotUnlock";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.lightSideSecondSlotUnlock);
			oprot.WriteFieldEnd();
		}
		if (this.lightSideThirdSlotUnlock != null)
		{
			tField.Name = "lightSideThirdSlotUnlock";
			tField.Type = TType.String;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.lightSideThirdSlotUnlock);
			oprot.WriteFieldEnd();
		}
		if (this.darkSideSecondSlotUnlock != null)
		{
			tField.Name = "darkSideSecondSlotUnlock";
			tField.Type = TType.String;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.darkSideSecondSlotUnlock);
			oprot.WriteFieldEnd();
		}
		if (this.darkSideThirdSlotUnlock != null)
		{
			tField.Name = "darkSideThirdSlotUnlock";
			tField.Type = TType.String;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.darkSideThirdSlotUnlock);
			oprot.WriteFieldEnd();
		}
		tField.Name = "maxCoinsPerEarlyWave";
		tField.Type = TType.I32;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.maxCoinsPerEarlyWave);
		oprot.WriteFieldEnd();
		tField.Name = "wavePreviewDuration";
		tField.Type = TType.Double;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.wavePreviewDuration);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
