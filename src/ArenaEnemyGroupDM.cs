using System;
using Thrift.Protocol;

/// <summary>
/// An enemy group of the arena: the delay between its spawns and its chunks of enemies.
/// </summary>
[Serializable]
public class ArenaEnemyGroupDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool arenaEnemyChunks;
	}

	private EnemyChunkDM[] _arenaEnemyChunks;

	public ArenaEnemyGroupDM.Isset __isset;

	public float spawnDelay;

	public EnemyChunkDM[] arenaEnemyChunks
	{
		get
		{
			return this._arenaEnemyChunks;
		}
		set
		{
			this.__isset.arenaEnemyChunks = true;
			this._arenaEnemyChunks = value;
		}
	}

	public ArenaEnemyGroupDM()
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
				if (tField.Type == TType.Double)
				{
					this.spawnDelay = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.List)
				{
					EnemyChunkDM[] _arenaEnemyChunks1;
					TList _list2 = iprot.ReadListBegin();
					// The array is sized from the wire count before any element is read. An empty
					// list yields an empty array, not null.
					_arenaEnemyChunks1 = new EnemyChunkDM[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						EnemyChunkDM _elem4;
						_elem4 = new EnemyChunkDM();
						_elem4.Read(iprot);
						_arenaEnemyChunks1[_i3] = _elem4;
					}
					iprot.ReadListEnd();
					// Assigned only after the whole list has been read, so an exception partway
					// through leaves the earlier chunks in place.
					this.arenaEnemyChunks = _arenaEnemyChunks1;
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
		TStruct struc = new TStruct("ArenaEnemyGroupDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "spawnDelay";
		tField.Type = TType.Double;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.spawnDelay);
		oprot.WriteFieldEnd();
		// A null array is left off the wire. Every element must be non-null, or writing fails
		// after the list header has gone out.
		if (this.arenaEnemyChunks != null && this.__isset.arenaEnemyChunks)
		{
			tField.Name = "arenaEnemyChunks";
			tField.Type = TType.List;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			// The declared count matches the elements written because both come from the same
			// array.
			oprot.WriteListBegin(new TList(TType.Struct, this.arenaEnemyChunks.Length));
			foreach (EnemyChunkDM _iter5 in this.arenaEnemyChunks)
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
