using System;
using Thrift.Protocol;

/// <summary>
/// A friend playing a world: the friend's user id and the address of the friend's picture.
/// </summary>
[Serializable]
public class FriendPicture : TAbstractBase, TBase
{
	/// <summary>
	/// Each flag turns true when its property is assigned, even to null. Read sets it for every
	/// field it takes from the wire.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool userId;

		public bool picture;
	}

	private string _userId;
	private string _picture;

	public FriendPicture.Isset __isset;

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

	public string picture
	{
		get
		{
			return this._picture;
		}
		set
		{
			this.__isset.picture = true;
			this._picture = value;
		}
	}

	public FriendPicture()
	{
	}

	/// <summary>
	/// Fills fields until the Stop marker. A field with an unknown id or an unexpected wire type is
	/// skipped, and that member keeps its earlier value.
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
					this.picture = iprot.ReadString();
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
		TStruct struc = new TStruct("FriendPicture");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// A field is emitted only when it is both set and non-null, so a field assigned null is
		// left out.
		if (this.userId != null && this.__isset.userId)
		{
			tField.Name = "userId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.userId);
			oprot.WriteFieldEnd();
		}
		if (this.picture != null && this.__isset.picture)
		{
			tField.Name = "picture";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.picture);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
