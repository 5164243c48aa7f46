using System;
using Thrift.Protocol;

/// <summary>
/// Body of /mission/begin: the mission, its difficulty, the heroes taken and the passive items bought.
/// </summary>
[Serializable]
public class MissionBeginRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool missionId;

		public bool deck;

		public bool passiveItems;
	}

	/// <summary>
	/// difficulty has no flag. It reads as 0 when absent and is always written.
	/// </summary>
	public Isset __isset;

	public string missionId;

	public int difficulty;

	public string[] deck;

	public string[] passiveItems;

	public MissionBeginRequest()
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
					this.missionId = iprot.ReadString();
					this.__isset.missionId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.difficulty = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				// A list under id 3 replaces any earlier deck entirely rather than adding to it.
				if (tField.Type == TType.List)
				{
					TList _list1 = iprot.ReadListBegin();
					this.deck = new string[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.deck[_i2] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.__isset.deck = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.List)
				{
					TList _list4 = iprot.ReadListBegin();
					this.passiveItems = new string[_list4.Count];
					for (int _i5 = 0; _i5 < _list4.Count; _i5++)
					{
						this.passiveItems[_i5] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.__isset.passiveItems = true;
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
		TStruct struc = new TStruct("MissionBeginRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// missionId, deck and passiveItems are left out when null. An empty array is still written
		// as a list of length 0, and Read turns that back into an empty array, not null.
		if (this.missionId != null)
		{
			tField.Name = "missionId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.missionId);
			oprot.WriteFieldEnd();
		}
		// Written unconditionally, 0 included.
		tField.Name = "difficulty";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.difficulty);
		oprot.WriteFieldEnd();
		if (this.deck != null)
		{
			tField.Name = "deck";
			tField.Type = TType.List;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.deck.Length));
			foreach (string _elem7 in this.deck)
			{
				oprot.WriteString(_elem7);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		if (this.passiveItems != null)
		{
			tField.Name = "passiveItems";
			tField.Type = TType.List;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.passiveItems.Length));
			foreach (string _elem8 in this.passiveItems)
			{
				oprot.WriteString(_elem8);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
