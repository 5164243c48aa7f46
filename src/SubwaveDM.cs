using System;
using Thrift.Protocol;

/// <summary>
/// Part of a wave: one enemy group sent down one path after a delay in whole seconds, with spawnDelay
/// between its enemies.
/// </summary>
[Serializable]
public class SubwaveDM : TAbstractBase, TBase
{
	/// <summary>
	/// Flags exist only for the string fields. The delay, spawnDelay and hideSubWaveMarker values
	/// carry no set state.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool pathName;

		public bool enemyGroupId;
	}

	public Isset __isset;

	public string id;

	public string pathName;

	public int delay;

	public float spawnDelay;

	public string enemyGroupId;

	public bool hideSubWaveMarker;

	public SubwaveDM()
	{
	}

	/// <summary>
	/// hideSubWaveMarker stays false. No __isset flag is raised here, even though all four strings
	/// are assigned.
	/// </summary>
	public SubwaveDM(string id, string pathName, int delay, float spawnDelay, string enemyGroupId) : this()
	{
		this.id = id;
		this.pathName = pathName;
		this.delay = delay;
		this.spawnDelay = spawnDelay;
		this.enemyGroupId = enemyGroupId;
	}

	/// <summary>
	/// A field with the wrong wire type or an unknown ID is skipped, and the member keeps its prior
	/// value.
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
					this.__isset.id = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.pathName = iprot.ReadString();
					this.__isset.pathName = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.delay = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.Double)
				{
					// On the wire this is a double, narrowed to float here. For example, 0.1
					// becomes 0.100000001490116…, so a read-then-write round trip can change the
					// stored value.
					this.spawnDelay = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.String)
				{
					this.enemyGroupId = iprot.ReadString();
					this.__isset.enemyGroupId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.Bool)
				{
					this.hideSubWaveMarker = iprot.ReadBool();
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
		TStruct struc = new TStruct("SubwaveDM");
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
		if (this.pathName != null)
		{
			tField.Name = "pathName";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.pathName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "delay";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.delay);
		oprot.WriteFieldEnd();
		tField.Name = "spawnDelay";
		tField.Type = TType.Double;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		// Widening float to double is exact, but it sends the already-narrowed value, not the
		// original double.
		oprot.WriteDouble((double)this.spawnDelay);
		oprot.WriteFieldEnd();
		if (this.enemyGroupId != null)
		{
			tField.Name = "enemyGroupId";
			tField.Type = TType.String;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.enemyGroupId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "hideSubWaveMarker";
		tField.Type = TType.Bool;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.hideSubWaveMarker);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
