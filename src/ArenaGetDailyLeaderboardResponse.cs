using System;
using Thrift.Protocol;

/// <summary>
/// Server reply with the daily leaderboard of the player's arena league. Like every reply, it may
/// carry the updated user profile, which SWServer applies.
/// </summary>
[Serializable]
public class ArenaGetDailyLeaderboardResponse : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool payload;

		public bool user;
	}

	private ArenaUserScore[] _payload;
	private UserProfile _user;

	public ArenaGetDailyLeaderboardResponse.Isset __isset;

	public ArenaUserScore[] payload
	{
		get
		{
			return this._payload;
		}
		set
		{
			this.__isset.payload = true;
			this._payload = value;
		}
	}

	public UserProfile user
	{
		get
		{
			return this._user;
		}
		set
		{
			this.__isset.user = true;
			this._user = value;
		}
	}

	public ArenaGetDailyLeaderboardResponse()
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
					ArenaUserScore[] _payload1;
					TList _list2 = iprot.ReadListBegin();
					// Sized from the wire count. An empty list gives an empty array, which differs
					// from a payload that was never sent and stays null.
					_payload1 = new ArenaUserScore[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						ArenaUserScore _elem4;
						_elem4 = new ArenaUserScore();
						_elem4.Read(iprot);
						_payload1[_i3] = _elem4;
					}
					iprot.ReadListEnd();
					// Assigned only after every entry has been read, so an exception midway leaves
					// payload as it was.
					this.payload = _payload1;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Struct)
				{
					// A new UserProfile replaces the current one instead of merging fields into
					// it.
					this.user = new UserProfile();
					this.user.Read(iprot);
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
		TStruct struc = new TStruct("ArenaGetDailyLeaderboardResponse");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Every entry must be non-null. A null entry throws during writing, after the list header
		// has already been written.
		if (this.payload != null && this.__isset.payload)
		{
			tField.Name = "payload";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.payload.Length));
			foreach (ArenaUserScore _iter5 in this.payload)
			{
				_iter5.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		if (this.user != null && this.__isset.user)
		{
			tField.Name = "user";
			tField.Type = TType.Struct;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			this.user.Write(oprot);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
