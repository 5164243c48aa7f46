using System;
using Thrift.Protocol;

/// <summary>
/// A gacha set: the reward set its boxes are drawn from.
/// </summary>
[Serializable]
public class GachaSetDM : TAbstractBase, TBase
{
	/// <summary>
	/// The flag is set by the rewardSetId setter, and so also by Read. Write additionally needs the
	/// value to be non-null before it sends it.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool rewardSetId;
	}

	private string _rewardSetId;

	public GachaSetDM.Isset __isset;

	public string rewardSetId
	{
		get
		{
			return this._rewardSetId;
		}
		set
		{
			this.__isset.rewardSetId = true;
			this._rewardSetId = value;
		}
	}

	public GachaSetDM()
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
			// Any id other than 1, or field 1 with a non-string type, is skipped and leaves
			// rewardSetId as it was.
			switch (tField.ID)
			{
			case 1:
				if (tField.Type == TType.String)
				{
					this.rewardSetId = iprot.ReadString();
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
		TStruct struc = new TStruct("GachaSetDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.rewardSetId != null && this.__isset.rewardSetId)
		{
			tField.Name = "rewardSetId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.rewardSetId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
