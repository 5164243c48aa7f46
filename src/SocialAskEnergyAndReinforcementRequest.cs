using System;
using Thrift.Protocol;

/// <summary>
/// Body of /social/askEnergyAndReinforcement: the friends to ask and the Facebook app request id.
/// </summary>
[Serializable]
public class SocialAskEnergyAndReinforcementRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool friendIds;

		public bool appRequest;
	}

	public Isset __isset;

	public string[] friendIds;

	public string appRequest;

	public SocialAskEnergyAndReinforcementRequest()
	{
	}

	/// <summary>
	/// Fields may arrive in any order. Unknown ids and fields of the wrong type are skipped rather
	/// than failing, which leaves the field null and its isset flag false.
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
				if (tField.Type == TType.List)
				{
					TList _list1 = iprot.ReadListBegin();
					// An empty list gives a zero-length array, not null, so it is written back as
					// an empty list.
					this.friendIds = new string[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.friendIds[_i2] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.__isset.friendIds = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.appRequest = iprot.ReadString();
					this.__isset.appRequest = true;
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
		TStruct struc = new TStruct("SocialAskEnergyAndReinforcementRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.friendIds != null)
		{
			tField.Name = "friendIds";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.friendIds.Length));
			foreach (string _elem4 in this.friendIds)
			{
				oprot.WriteString(_elem4);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		// appRequest is optional on the wire: a null value is left out entirely.
		if (this.appRequest != null)
		{
			tField.Name = "appRequest";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.appRequest);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
