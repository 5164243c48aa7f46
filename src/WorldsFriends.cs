/*
 * Maps keys to WorldFriends structs and converts the map to and from Thrift field 1, with string
 * keys and struct values. Read builds a new dictionary; Write walks its keys and writes each key
 * followed by its value.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

[Serializable]
public class WorldsFriends : TAbstractBase, TBase
{
	public Dictionary<string, WorldFriends> worlds;

	public WorldsFriends()
	{
	}

	public WorldsFriends(Dictionary<string, WorldFriends> worlds) : this()
	{
		this.worlds = worlds;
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
			if (tField.ID != 1)
			{
				TProtocolUtil.Skip(iprot, tField.Type);
			}
			else if (tField.Type == TType.Map)
			{
				TMap tMap = iprot.ReadMapBegin();
				this.worlds = new Dictionary<string, WorldFriends>();
				for (int i = 0; i < tMap.Count; i++)
				{
					string key = iprot.ReadString();
					WorldFriends worldFriends = new WorldFriends();
					worldFriends.Read(iprot);
					// The indexer replaces the value on a repeated key, so the last value read for
					// a key wins and the dictionary can hold fewer entries than the map header
					// count.
					this.worlds[key] = worldFriends;
				}
				iprot.ReadMapEnd();
			}
			else
			{
				TProtocolUtil.Skip(iprot, tField.Type);
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("WorldsFriends");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "worlds";
		tField.Type = TType.Map;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		// The header count is the dictionary's Count, which matches the number of pairs written.
		oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, this.worlds.Count));
		foreach (string text in this.worlds.Keys)
		{
			oprot.WriteString(text);
			this.worlds[text].Write(oprot);
		}
		oprot.WriteMapEnd();
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
