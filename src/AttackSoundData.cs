using System;
using Thrift.Protocol;

/// <summary>
/// One variant of an attack sound: the sound asset and its bundle.
/// </summary>
[Serializable]
public class AttackSoundData : TAbstractBase, TBase
{
	/// <summary>
	/// Only soundName has a set flag. An unset or null name is left out by Write.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool soundName;
	}

	private string _soundName;

	public AttackSoundData.Isset __isset;

	public string soundName
	{
		get
		{
			return this._soundName;
		}
		set
		{
			this.__isset.soundName = true;
			this._soundName = value;
		}
	}

	/// <summary>
	/// soundBundleId is always written, 0 when never assigned. A reader cannot tell an unset id
	/// from bundle 0.
	/// </summary>
	public int soundBundleId;

	public AttackSoundData()
	{
	}

	/// <summary>
	/// Unknown ids and mismatched types are skipped. Missing fields keep their previous values.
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
					this.soundName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.soundBundleId = iprot.ReadI32();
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
		TStruct struc = new TStruct("AttackSoundData");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.soundName != null && this.__isset.soundName)
		{
			tField.Name = "soundName";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.soundName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "soundBundleId";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.soundBundleId);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
