using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// Enemy level of a mission at each difficulty; index 0 is difficulty 1.
/// </summary>
[Serializable]
public class MissionDifficultyDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool enemyLevels;
	}

	public Isset __isset;

	public List<int> enemyLevels;

	public MissionDifficultyDM()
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
					// A fresh list replaces any earlier one, so levels from a previous read are
					// not merged in.
					this.enemyLevels = new List<int>();
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						int _elem3;
						_elem3 = iprot.ReadI32();
						this.enemyLevels.Add(_elem3);
					}
					iprot.ReadListEnd();
					this.__isset.enemyLevels = true;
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
		TStruct struc = new TStruct("MissionDifficultyDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// A null list is left out of the stream and stays null when read into a fresh instance. An
		// empty list is sent with count 0 and reads back as an empty list.
		if (this.enemyLevels != null)
		{
			tField.Name = "enemyLevels";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.I32, this.enemyLevels.Count));
			foreach (int _elem4 in this.enemyLevels)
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
