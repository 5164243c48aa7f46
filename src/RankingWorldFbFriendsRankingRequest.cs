using System;
using Thrift.Protocol;

/// <summary>
/// Body of /ranking/worldFbFriendsRanking: the world and the Facebook token.
/// </summary>
[Serializable]
public class RankingWorldFbFriendsRankingRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool worldId;

		public bool accessToken;
	}

	/// <summary>
	/// These flags record which strings Read saw. Write does not consult them, only null checks.
	/// </summary>
	public Isset __isset;

	public string worldId;

	public string accessToken;

	public RankingWorldFbFriendsRankingRequest()
	{
	}

	/// <summary>
	/// Fields 1 and 2 are matched by id in any order. One with the wrong type is skipped and its
	/// field left unchanged.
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
					this.worldId = iprot.ReadString();
					this.__isset.worldId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.accessToken = iprot.ReadString();
					this.__isset.accessToken = true;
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
		TStruct struc = new TStruct("RankingWorldFbFriendsRankingRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Each string is written only when non-null, so a request without a token carries only
		// worldId.
		if (this.worldId != null)
		{
			tField.Name = "worldId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.worldId);
			oprot.WriteFieldEnd();
		}
		if (this.accessToken != null)
		{
			tField.Name = "accessToken";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.accessToken);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
