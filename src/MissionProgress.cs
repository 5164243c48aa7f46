using System;
using Thrift.Protocol;

/// <summary>
/// The player's progress on one mission, from the profile: highest difficulty reached, the stars at it
/// and the best score.
/// </summary>
[Serializable]
public class MissionProgress : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		/// <summary>
		/// Only id has a flag. A missing difficulty, starsAmount or score reads as 0, the same as a
		/// sent 0.
		/// </summary>
		public bool id;
	}

	public Isset __isset;

	public string id;

	public int difficulty;

	public StarsAmount starsAmount;

	public int score;

	/// <summary>
	/// Side of the mission, copied from the data model when the profile is post-processed; not sent.
	/// </summary>
	public ForceSide forceSide;

	public MissionProgress()
	{
	}

	/// <summary>
	/// Only fields in the stream are assigned. forceSide is never read or written here, so it keeps
	/// what post-processing gave it.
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
				if (tField.Type == TType.I32)
				{
					this.difficulty = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					// Cast without a range check, so an unknown stars value is kept as its number.
					this.starsAmount = (StarsAmount)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.score = iprot.ReadI32();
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
		TStruct struc = new TStruct("MissionProgress");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.id != null)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		// The three numbers are always written, even when they are 0.
		tField.Name = "difficulty";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.difficulty);
		oprot.WriteFieldEnd();
		tField.Name = "starsAmount";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.starsAmount);
		oprot.WriteFieldEnd();
		tField.Name = "score";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.score);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
