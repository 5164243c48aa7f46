using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// Kills of one hero in a mission (see KillSummary).
/// </summary>
[Serializable]
public class HeroKills : KillSummary, TAbstractBase, TBase
{
	/// <summary>
	/// Records which maps Read actually found on the wire. Write ignores these flags and goes by
	/// null alone.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool enemies;

		public bool spawns;
	}

	public Isset __isset;

	public HeroKills()
	{
	}

	/// <summary>
	/// Reads fields in any order until the Stop marker. Unknown ids and fields with a mismatched
	/// wire type are skipped, and the map then keeps its earlier value.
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
				if (tField.Type == TType.Map)
				{
					TMap _map1 = iprot.ReadMapBegin();
					// Each read replaces the whole map instead of merging into it. A key repeated
					// on the wire keeps its last value.
					this.enemies = new Dictionary<string, int>(_map1.Count);
					for (int _i2 = 0; _i2 < _map1.Count; _i2++)
					{
						string _key3;
						int _val4;
						_key3 = iprot.ReadString();
						_val4 = iprot.ReadI32();
						this.enemies[_key3] = _val4;
					}
					iprot.ReadMapEnd();
					this.__isset.enemies = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Map)
				{
					TMap _map5 = iprot.ReadMapBegin();
					this.spawns = new Dictionary<string, int>(_map5.Count);
					for (int _i6 = 0; _i6 < _map5.Count; _i6++)
					{
						string _key7;
						int _val8;
						_key7 = iprot.ReadString();
						_val8 = iprot.ReadI32();
						this.spawns[_key7] = _val8;
					}
					iprot.ReadMapEnd();
					this.__isset.spawns = true;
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
		TStruct struc = new TStruct("HeroKills");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// A null map is left out entirely, while an empty one is written as a zero-length map, so
		// a reader can tell the two apart.
		if (this.enemies != null)
		{
			tField.Name = "enemies";
			tField.Type = TType.Map;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteMapBegin(new TMap(TType.String, TType.I32, this.enemies.Count));
			foreach (KeyValuePair<string, int> _pair9 in this.enemies)
			{
				oprot.WriteString(_pair9.Key);
				oprot.WriteI32(_pair9.Value);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		if (this.spawns != null)
		{
			tField.Name = "spawns";
			tField.Type = TType.Map;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteMapBegin(new TMap(TType.String, TType.I32, this.spawns.Count));
			foreach (KeyValuePair<string, int> _pair10 in this.spawns)
			{
				oprot.WriteString(_pair10.Key);
				oprot.WriteI32(_pair10.Value);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
