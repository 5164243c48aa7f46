using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// The user's towers on one side: the tower level and experience shared by all of them, and each
/// tower class with its relics.
/// </summary>
[Serializable]
public class ForceSideTowers : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool towers;
	}

	private TowerClassInfo[] _towers;

	public ForceSideTowers.Isset __isset;

	public int level;

	public int xp;

	public TowerClassInfo[] towers
	{
		get
		{
			return this._towers;
		}
		set
		{
			this.__isset.towers = true;
			this._towers = value;
		}
	}

	public ForceSideTowers()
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
				if (tField.Type == TType.I32)
				{
					this.level = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.xp = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.List)
				{
					TowerClassInfo[] _towers1;
					TList _list2 = iprot.ReadListBegin();
					_towers1 = new TowerClassInfo[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						TowerClassInfo _elem4;
						_elem4 = new TowerClassInfo();
						_elem4.Read(iprot);
						_towers1[_i3] = _elem4;
					}
					iprot.ReadListEnd();
					this.towers = _towers1;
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
		TStruct struc = new TStruct("ForceSideTowers");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "level";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.level);
		oprot.WriteFieldEnd();
		tField.Name = "xp";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.xp);
		oprot.WriteFieldEnd();
		if (this.towers != null && this.__isset.towers)
		{
			tField.Name = "towers";
			tField.Type = TType.List;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.towers.Length));
			foreach (TowerClassInfo _iter5 in this.towers)
			{
				_iter5.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	/// <summary>
	/// Experience at which a tower level starts, from the data model's cumulative table
	/// (towersXPRequirementsList[i] is the experience that reaching level i + 1 takes); levels past
	/// the table start where the last one does.
	/// </summary>
	public static int LevelToXp(int level)
	{
		List<int> requirements = ClientDataModel.current.towersXPRequirementsList;
		if (level <= 1)
		{
			return requirements[0];
		}
		if (level > requirements.Count)
		{
			return requirements[requirements.Count - 1];
		}
		return requirements[level - 1];
	}

	/// <summary>
	/// The highest tower level whose start the experience reaches, at least 1.
	/// </summary>
	public static int XpToLevel(int xp)
	{
		List<int> requirements = ClientDataModel.current.towersXPRequirementsList;
		int level = 1;
		for (int i = 1; i < requirements.Count && requirements[i] <= xp; i++)
		{
			level = i + 1;
		}
		return level;
	}
}
