using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// What fires a skill, with the ids of the amounts that tune it.
/// </summary>
[Serializable]
public class SkillTriggerDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool amountIds;
	}

	public Isset __isset;

	public SkillTriggerType skillTriggerType;

	/// <summary>
	/// Null means absent. An empty list on the wire yields a zero-length array, which Write sends
	/// back as an empty list.
	/// </summary>
	public string[] amountIds;

	/// <summary>
	/// The amounts named by amountIds, added by the client when the data model is post-processed; not
	/// sent.
	/// </summary>
	public List<AmountDM> amountDMs = new List<AmountDM>();

	public SkillTriggerDM()
	{
	}

	/// <summary>
	/// amountDMs is neither read nor cleared here, so entries added before Read stay in it.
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
				if (tField.Type == TType.I32)
				{
					this.skillTriggerType = (SkillTriggerType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.List)
				{
					TList _list1 = iprot.ReadListBegin();
					// The array is sized from the list header's count before any element is read.
					this.amountIds = new string[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.amountIds[_i2] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.__isset.amountIds = true;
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
		TStruct struc = new TStruct("SkillTriggerDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// skillTriggerType is always sent, while amountIds is sent only when non-null.
		tField.Name = "skillTriggerType";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.skillTriggerType);
		oprot.WriteFieldEnd();
		if (this.amountIds != null)
		{
			tField.Name = "amountIds";
			tField.Type = TType.List;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.amountIds.Length));
			foreach (string _elem4 in this.amountIds)
			{
				oprot.WriteString(_elem4);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
