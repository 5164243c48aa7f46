using System;
using Thrift.Protocol;

/// <summary>
/// A set of towers placed on the arena map, drawn at random by weight.
/// </summary>
[Serializable]
public class TowerSetupDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool towerSetupDetails;
	}

	public Isset __isset;

	public string id;

	/// <summary>
	/// weight has no flag and is always written, so an unassigned weight arrives as 0.
	/// </summary>
	public float weight;

	public ArenaTowerSetupDetail[] towerSetupDetails;

	public TowerSetupDM()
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
					this.id = iprot.ReadString();
					this.__isset.id = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Double)
				{
					// The double from the wire is narrowed to float, so a read-then-write round
					// trip may not reproduce the original value.
					this.weight = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.List)
				{
					TList _list1 = iprot.ReadListBegin();
					// The array is sized from the wire count. An empty list yields an empty array
					// with the flag still raised.
					this.towerSetupDetails = new ArenaTowerSetupDetail[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.towerSetupDetails[_i2] = new ArenaTowerSetupDetail();
						this.towerSetupDetails[_i2].Read(iprot);
					}
					iprot.ReadListEnd();
					this.__isset.towerSetupDetails = true;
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
		TStruct struc = new TStruct("TowerSetupDM");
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
		tField.Name = "weight";
		tField.Type = TType.Double;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.weight);
		oprot.WriteFieldEnd();
		// A null array is omitted. Any element that is present must be non-null, or its Write call
		// dereferences null.
		if (this.towerSetupDetails != null)
		{
			tField.Name = "towerSetupDetails";
			tField.Type = TType.List;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.towerSetupDetails.Length));
			foreach (ArenaTowerSetupDetail _elem4 in this.towerSetupDetails)
			{
				_elem4.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
