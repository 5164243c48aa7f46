using System;
using Thrift.Protocol;

/// <summary>
/// An arena wave sent by the server: its configuration id and its enemy groups in order.
/// </summary>
[Serializable]
public class ArenaWave : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool waveId;

		public bool enemyGroupList;
	}

	private string _waveId;
	private ArenaWaveEnemyGroup[] _enemyGroupList;

	public ArenaWave.Isset __isset;

	public string waveId
	{
		get
		{
			return this._waveId;
		}
		set
		{
			this.__isset.waveId = true;
			this._waveId = value;
		}
	}

	public ArenaWaveEnemyGroup[] enemyGroupList
	{
		get
		{
			return this._enemyGroupList;
		}
		set
		{
			this.__isset.enemyGroupList = true;
			this._enemyGroupList = value;
		}
	}

	public ArenaWave()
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
					this.waveId = iprot.ReadString();
				}
				else
				{
					// A waveId sent with a non-string type is skipped, leaving waveId null on a
					// new instance.
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.List)
				{
					ArenaWaveEnemyGroup[] _enemyGroupList1;
					TList _list2 = iprot.ReadListBegin();
					// Groups keep their order from the stream; each element is a new instance read
					// in place.
					_enemyGroupList1 = new ArenaWaveEnemyGroup[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						ArenaWaveEnemyGroup _elem4;
						_elem4 = new ArenaWaveEnemyGroup();
						_elem4.Read(iprot);
						_enemyGroupList1[_i3] = _elem4;
					}
					iprot.ReadListEnd();
					// Set only after ReadListEnd, so a failed read leaves the previous list
					// untouched.
					this.enemyGroupList = _enemyGroupList1;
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
		TStruct struc = new TStruct("ArenaWave");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.waveId != null && this.__isset.waveId)
		{
			tField.Name = "waveId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.waveId);
			oprot.WriteFieldEnd();
		}
		// A null list omits field 2, and an empty array sends a list of length 0. Each element
		// must be non-null, because Write is called on it.
		if (this.enemyGroupList != null && this.__isset.enemyGroupList)
		{
			tField.Name = "enemyGroupList";
			tField.Type = TType.List;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.enemyGroupList.Length));
			foreach (ArenaWaveEnemyGroup _iter5 in this.enemyGroupList)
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
