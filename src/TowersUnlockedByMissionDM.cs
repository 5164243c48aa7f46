using System;
using Thrift.Protocol;

/// <summary>
/// Towers that become available once a mission has been played.
/// </summary>
[Serializable]
public class TowersUnlockedByMissionDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool towerIds;
	}

	public Isset __isset;

	public string[] towerIds;

	public TowersUnlockedByMissionDM()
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
					// The array is sized from the list header. An empty list gives a zero-length
					// array rather than null, and it still raises the isset flag.
					this.towerIds = new string[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.towerIds[_i2] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.__isset.towerIds = true;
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
		TStruct struc = new TStruct("TowersUnlockedByMissionDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// A null array leaves field 1 out entirely. A reader of that output keeps towerIds null
		// and its flag false, unlike an empty list.
		if (this.towerIds != null)
		{
			tField.Name = "towerIds";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.towerIds.Length));
			foreach (string _elem4 in this.towerIds)
			{
				oprot.WriteString(_elem4);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
