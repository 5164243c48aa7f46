using System;
using Thrift.Protocol;

/// <summary>
/// Answer to /social/getPlayingFacebookFriends: the Facebook friends who play.
/// </summary>
[Serializable]
public class SocialGetPlayingFacebookFriendsResponse : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool payload;
	}

	private FriendData[] _payload;

	public Isset __isset;

	/// <summary>
	/// The setter raises the isset flag. Write sends payload only when this flag is set and the
	/// array is non-null.
	/// </summary>
	public FriendData[] payload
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

	public SocialGetPlayingFacebookFriendsResponse()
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
					TList _list1 = iprot.ReadListBegin();
					// Assigning through the property marks the field present even for an empty
					// list, so a zero-length array is written back.
					this.payload = new FriendData[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.payload[_i2] = new FriendData();
						this.payload[_i2].Read(iprot);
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
		TStruct struc = new TStruct("SocialGetPlayingFacebookFriendsResponse");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.payload != null && this.__isset.payload)
		{
			tField.Name = "payload";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.payload.Length));
			foreach (FriendData _elem4 in this.payload)
			{
				// Each element is written without a null check, so every slot must hold an
				// instance.
				_elem4.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
