using System;
using Thrift.Protocol;

/// <summary>
/// A friend who plays: user and social ids, name, picture and when energy was last sent to them
/// (server milliseconds, 0 for never).
/// </summary>
[Serializable]
public class FriendData : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool userId;

		public bool name;

		public bool fbId;

		public bool pictureUrl;
	}

	private string _userId;
	private string _name;
	private string _fbId;
	private string _pictureUrl;

	public FriendData.Isset __isset;

	/// <summary>
	/// Setting any string property marks it as set even when the value is null; Write still leaves
	/// null fields out.
	/// </summary>
	public string userId
	{
		get
		{
			return this._userId;
		}
		set
		{
			this.__isset.userId = true;
			this._userId = value;
		}
	}

	public string name
	{
		get
		{
			return this._name;
		}
		set
		{
			this.__isset.name = true;
			this._name = value;
		}
	}

	public string fbId
	{
		get
		{
			return this._fbId;
		}
		set
		{
			this.__isset.fbId = true;
			this._fbId = value;
		}
	}

	public string pictureUrl
	{
		get
		{
			return this._pictureUrl;
		}
		set
		{
			this.__isset.pictureUrl = true;
			this._pictureUrl = value;
		}
	}

	/// <summary>
	/// It has no isset flag, so a message without it gives 0, the same as never; Write always sends
	/// it.
	/// </summary>
	public long lastTimeTs;

	public FriendData()
	{
	}

	/// <summary>
	/// Fields are matched by id in any order; an unknown id or a field of the wrong type is skipped
	/// and leaves the member as it was, null for strings.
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
					this.userId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.name = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.String)
				{
					this.fbId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.String)
				{
					this.pictureUrl = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				// Only a 64-bit field is accepted; the same value sent as a 32-bit one is skipped,
				// and lastTimeTs keeps its old value.
				if (tField.Type == TType.I64)
				{
					this.lastTimeTs = iprot.ReadI64();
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

	/// <summary>
	/// Sends ids 1 to 5 in order; each string goes out only when it is non-null and set, and
	/// lastTimeTs always does.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("FriendData");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.userId != null && this.__isset.userId)
		{
			tField.Name = "userId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.userId);
			oprot.WriteFieldEnd();
		}
		if (this.name != null && this.__isset.name)
		{
			tField.Name = "name";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.name);
			oprot.WriteFieldEnd();
		}
		if (this.fbId != null && this.__isset.fbId)
		{
			tField.Name = "fbId";
			tField.Type = TType.String;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.fbId);
			oprot.WriteFieldEnd();
		}
		if (this.pictureUrl != null && this.__isset.pictureUrl)
		{
			tField.Name = "pictureUrl";
			tField.Type = TType.String;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.pictureUrl);
			oprot.WriteFieldEnd();
		}
		tField.Name = "lastTimeTs";
		tField.Type = TType.I64;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI64(this.lastTimeTs);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
