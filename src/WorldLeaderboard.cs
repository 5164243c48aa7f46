/*
 * Pairs a world id with an array of MissionLeaderboard structs and converts it to and from Thrift
 * fields 1 and 2. Both fields are written every time, and each MissionLeaderboard reads and writes
 * itself inside the list.
 */
using System;
using Thrift.Protocol;

[Serializable]
public class WorldLeaderboard : TAbstractBase, TBase
{
	public string worldId;

	public MissionLeaderboard[] missions;

	public WorldLeaderboard()
	{
	}

	public WorldLeaderboard(string worldId, MissionLeaderboard[] missions) : this()
	{
		this.worldId = worldId;
		this.missions = missions;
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
			// Field 1 must be a string; otherwise it is skipped and worldId keeps its value.
			case 1:
				if (tField.Type == TType.String)
				{
					this.worldId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.List)
				{
					TList tList = iprot.ReadListBegin();
					// A fresh array, sized from the list header, replaces any earlier one, so a
					// second field 2 in the stream would replace the first.
					this.missions = new MissionLeaderboard[tList.Count];
					for (int i = 0; i < tList.Count; i++)
					{
						this.missions[i] = new MissionLeaderboard();
						this.missions[i].Read(iprot);
					}
					iprot.ReadListEnd();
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
		TStruct struc = new TStruct("WorldLeaderboard");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "worldId";
		tField.Type = TType.String;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteString(this.worldId);
		oprot.WriteFieldEnd();
		tField.Name = "missions";
		tField.Type = TType.List;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		// The list header count comes from the array length and must equal the number of elements
		// written after it.
		oprot.WriteListBegin(new TList(TType.Struct, this.missions.Length));
		foreach (MissionLeaderboard missionLeaderboard in this.missions)
		{
			missionLeaderboard.Write(oprot);
		}
		oprot.WriteListEnd();
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
