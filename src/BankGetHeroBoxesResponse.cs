using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// Server reply with the gacha offers available to the player, by offer SKU. Like every reply, it
/// may carry the updated user profile, which SWServer applies.
/// </summary>
[Serializable]
public class BankGetHeroBoxesResponse : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool payload;

		public bool user;
	}

	private Dictionary<string, string[]> _payload;
	private UserProfile _user;

	public BankGetHeroBoxesResponse.Isset __isset;

	public Dictionary<string, string[]> payload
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

	public BankGetHeroBoxesResponse()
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
				if (tField.Type == TType.Map)
				{
					// Each entry is a string key followed by a list of strings. A key that appears
					// twice keeps the later list, since the indexer overwrites instead of
					// throwing.
					Dictionary<string, string[]> _payload1;
					TMap _map2 = iprot.ReadMapBegin();
					_payload1 = new Dictionary<string, string[]>();
					for (int _i3 = 0; _i3 < _map2.Count; _i3++)
					{
						string _key4;
						string[] _val5;
						_key4 = iprot.ReadString();
						TList _list6 = iprot.ReadListBegin();
						// The array is sized from the count in the list header. Its strings fill
						// it in wire order.
						_val5 = new string[_list6.Count];
						for (int _i7 = 0; _i7 < _list6.Count; _i7++)
						{
							_val5[_i7] = iprot.ReadString();
						}
						iprot.ReadListEnd();
						_payload1[_key4] = _val5;
					}
					iprot.ReadMapEnd();
					// payload is replaced only after the map end is read. A failure partway keeps
					// the previous map.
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
					// The new profile is assigned before it is read. A failure partway leaves a
					// partly filled profile in user.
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
		TStruct struc = new TStruct("BankGetHeroBoxesResponse");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.payload != null && this.__isset.payload)
		{
			tField.Name = "payload";
			tField.Type = TType.Map;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			// The map header declares string keys and list values. Each value's list header then
			// declares string elements and that array's length.
			oprot.WriteMapBegin(new TMap(TType.String, TType.List, this.payload.Count));
			foreach (KeyValuePair<string, string[]> _iter9 in this.payload)
			{
				oprot.WriteString(_iter9.Key);
				oprot.WriteListBegin(new TList(TType.String, _iter9.Value.Length));
				foreach (string _iter10 in _iter9.Value)
				{
					oprot.WriteString(_iter10);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteMapEnd();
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
