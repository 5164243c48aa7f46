using System;
using Thrift.Protocol;

/// <summary>
/// Soft currency a mission gives at each difficulty; index 0 is difficulty 1.
/// </summary>
[Serializable]
public class SoftCurrencyBaseRewardDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool difficultyLevels;
	}

	public Isset __isset;

	/// <summary>
	/// There is one entry per difficulty, starting at 1. Difficulty 3 reads difficultyLevels[2],
	/// and an array of 5 covers difficulties 1 to 5.
	/// </summary>
	public int[] difficultyLevels;

	public SoftCurrencyBaseRewardDM()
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
				if (tField.Type == TType.List)
				{
					TList _list1 = iprot.ReadListBegin();
					// An empty list gives a zero-length array, which is written back as an empty
					// list; only null omits the field.
					this.difficultyLevels = new int[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.difficultyLevels[_i2] = iprot.ReadI32();
					}
					iprot.ReadListEnd();
					this.__isset.difficultyLevels = true;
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
		TStruct struc = new TStruct("SoftCurrencyBaseRewardDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.difficultyLevels != null)
		{
			tField.Name = "difficultyLevels";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.I32, this.difficultyLevels.Length));
			foreach (int _elem4 in this.difficultyLevels)
			{
				oprot.WriteI32(_elem4);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
