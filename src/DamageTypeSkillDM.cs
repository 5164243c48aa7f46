using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// Damage factor of a type-attack skill per enemy type. The data model sends it as an array; damage
/// is the lookup built from it after loading and is never serialized.
/// </summary>
[Serializable]
public class DamageTypeSkillDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool damagePerTypeArray;
	}

	private DamageTypeStruct[] _damagePerTypeArray;

	public DamageTypeSkillDM.Isset __isset;

	public DamageTypeStruct[] damagePerTypeArray
	{
		get
		{
			return this._damagePerTypeArray;
		}
		set
		{
			this.__isset.damagePerTypeArray = true;
			this._damagePerTypeArray = value;
		}
	}

	/// <summary>
	/// Read and Write never touch this field, so after Read it stays null until something builds it
	/// from the array.
	/// </summary>
	[NonSerialized]
	public Dictionary<EnemyType, float> damage;

	public DamageTypeSkillDM()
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
					DamageTypeStruct[] _damagePerTypeArray1;
					TList _list2 = iprot.ReadListBegin();
					// Elements are read into a fresh array and assigned through the setter only
					// after the whole list has been read. A failure partway therefore leaves the
					// previous array and flag in place.
					_damagePerTypeArray1 = new DamageTypeStruct[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						DamageTypeStruct _elem4;
						_elem4 = new DamageTypeStruct();
						_elem4.Read(iprot);
						_damagePerTypeArray1[_i3] = _elem4;
					}
					iprot.ReadListEnd();
					this.damagePerTypeArray = _damagePerTypeArray1;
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
		TStruct struc = new TStruct("DamageTypeSkillDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.damagePerTypeArray != null && this.__isset.damagePerTypeArray)
		{
			tField.Name = "damagePerTypeArray";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			// Elements go out in array order, with the array's length as the count, and Read
			// restores that order.
			oprot.WriteListBegin(new TList(TType.Struct, this.damagePerTypeArray.Length));
			foreach (DamageTypeStruct _iter5 in this.damagePerTypeArray)
			{
				_iter5.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
