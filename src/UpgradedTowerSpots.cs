using System;
using Thrift.Protocol;

/// <summary>
/// The towers a pre-built tower spot went through as it was upgraded in a mission, in order.
/// </summary>
[Serializable]
public class UpgradedTowerSpots : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool towers;
	}

	public Isset __isset;

	public string[] towers;

	public UpgradedTowerSpots()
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
					// Elements are stored in wire order, so the upgrade sequence survives a round
					// trip. An empty list yields a zero-length array, not null.
					this.towers = new string[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.towers[_i2] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.__isset.towers = true;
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
		TStruct struc = new TStruct("UpgradedTowerSpots");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Null towers omits field 1, which a reader can tell apart from an empty list through its
		// isset flag.
		if (this.towers != null)
		{
			tField.Name = "towers";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.towers.Length));
			foreach (string _elem4 in this.towers)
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
