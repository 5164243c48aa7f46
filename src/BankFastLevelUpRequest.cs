using System;
using Thrift.Protocol;

/// <summary>
/// Levels a hero up with a fast level-up step.
/// </summary>
[Serializable]
public class BankFastLevelUpRequest : TAbstractBase, TBase
{
	/// <summary>
	/// heroId and stepId are flagged separately. Write omits each one that is unset or null.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool heroId;

		public bool stepId;
	}

	private string _heroId;
	private string _stepId;

	public BankFastLevelUpRequest.Isset __isset;

	public string heroId
	{
		get
		{
			return this._heroId;
		}
		set
		{
			this.__isset.heroId = true;
			this._heroId = value;
		}
	}

	public string stepId
	{
		get
		{
			return this._stepId;
		}
		set
		{
			this.__isset.stepId = true;
			this._stepId = value;
		}
	}

	public BankFastLevelUpRequest()
	{
	}

	/// <summary>
	/// Fields with an unknown id or an unexpected type are skipped. Members absent from the input
	/// keep their earlier values, so a reused instance can carry an old stepId.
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
					this.heroId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.stepId = iprot.ReadString();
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
		TStruct struc = new TStruct("BankFastLevelUpRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.heroId != null && this.__isset.heroId)
		{
			tField.Name = "heroId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.heroId);
			oprot.WriteFieldEnd();
		}
		if (this.stepId != null && this.__isset.stepId)
		{
			tField.Name = "stepId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.stepId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
