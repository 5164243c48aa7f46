/*
 * Pairs a world id with an optional array of FriendPicture structs and converts it to and from
 * Thrift. worldId is always written. pictures is written only when it was set through its property
 * and is non-null. Read sets it through the property, so a received list is marked set, and each
 * picture reads and writes itself inside the list.
 */
using System;
using Thrift.Protocol;

[Serializable]
public class WorldFriends : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool pictures;
	}

	private FriendPicture[] _pictures;

	public string worldId;

	public WorldFriends.Isset __isset;

	public WorldFriends()
	{
	}

	public WorldFriends(string worldId) : this()
	{
		this.worldId = worldId;
	}

	public FriendPicture[] pictures
	{
		get
		{
			return this._pictures;
		}
		set
		{
			this.__isset.pictures = true;
			this._pictures = value;
		}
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
					// Allocating through the setter raises the flag before the elements are
					// filled; the getter then returns this same array for each element.
					this.pictures = new FriendPicture[tList.Count];
					for (int i = 0; i < tList.Count; i++)
					{
						this.pictures[i] = new FriendPicture();
						this.pictures[i].Read(iprot);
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
		TStruct struc = new TStruct("WorldFriends");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "worldId";
		tField.Type = TType.String;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteString(this.worldId);
		oprot.WriteFieldEnd();
		// A null array with the flag set is omitted, and an empty array is written as a
		// zero-length list.
		if (this.pictures != null && this.__isset.pictures)
		{
			tField.Name = "pictures";
			tField.Type = TType.List;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.pictures.Length));
			foreach (FriendPicture friendPicture in this.pictures)
			{
				friendPicture.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
