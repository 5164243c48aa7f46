using System;
using Thrift.Protocol;

/// <summary>
/// A group of enemies that a subwave spawns, as chunks of one enemy kind each.
/// </summary>
[Serializable]
public class EnemyGroupDM : TAbstractBase, TBase
{
	/// <summary>
	/// One flag per field, set by the property setters. Write emits a field only when its flag is
	/// set and its value is non-null.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool enemyChunks;
	}

	private string _id;
	private EnemyChunkDM[] _enemyChunks;

	public EnemyGroupDM.Isset __isset;

	public string id
	{
		get
		{
			return this._id;
		}
		set
		{
			this.__isset.id = true;
			this._id = value;
		}
	}

	public EnemyChunkDM[] enemyChunks
	{
		get
		{
			return this._enemyChunks;
		}
		set
		{
			this.__isset.enemyChunks = true;
			this._enemyChunks = value;
		}
	}

	public EnemyGroupDM()
	{
	}

	public EnemyGroupDM(string id, EnemyChunkDM[] enemyChunks) : this()
	{
		this.id = id;
		this.enemyChunks = enemyChunks;
	}

	/// <summary>
	/// Fields may arrive in any order. An unknown ID, or a known ID with the wrong wire type, is
	/// skipped. A field absent from the input keeps its current value and flag.
	/// </summary>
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
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.List)
				{
					EnemyChunkDM[] _enemyChunks1;
					TList _list2 = iprot.ReadListBegin();
					_enemyChunks1 = new EnemyChunkDM[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						EnemyChunkDM _elem4;
						_elem4 = new EnemyChunkDM();
						_elem4.Read(iprot);
						_enemyChunks1[_i3] = _elem4;
					}
					iprot.ReadListEnd();
					// Assigned only after every element has been read, so a read that throws
					// part-way leaves the previous chunks in place.
					this.enemyChunks = _enemyChunks1;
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
		TStruct struc = new TStruct("EnemyGroupDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.id != null && this.__isset.id)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		if (this.enemyChunks != null && this.__isset.enemyChunks)
		{
			tField.Name = "enemyChunks";
			tField.Type = TType.List;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			// The header count is taken from Length before any element is written, so every
			// element must be non-null for the list to match its count.
			oprot.WriteListBegin(new TList(TType.Struct, this.enemyChunks.Length));
			foreach (EnemyChunkDM _iter5 in this.enemyChunks)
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
