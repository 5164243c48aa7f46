using System;
using Thrift.Protocol;

/// <summary>
/// Points multiplier of a mission at each difficulty; index 0 is difficulty 1.
/// </summary>
[Serializable]
public class PointsMultiplierDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool difficultyLevels;
	}

	public Isset __isset;

	public float[] difficultyLevels;

	public PointsMultiplierDM()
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
					// The array length comes from the list header. An empty list gives an empty
					// array and still marks the field as set.
					this.difficultyLevels = new float[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						// Each element is read as a double and narrowed to float, whatever element
						// type the header names.
						this.difficultyLevels[_i2] = (float)iprot.ReadDouble();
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
		TStruct struc = new TStruct("PointsMultiplierDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// A null array leaves the field out; an empty array is written as a zero-length list.
		if (this.difficultyLevels != null)
		{
			tField.Name = "difficultyLevels";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Double, this.difficultyLevels.Length));
			foreach (float _elem4 in this.difficultyLevels)
			{
				oprot.WriteDouble((double)_elem4);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
