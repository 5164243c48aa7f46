using System;
using Thrift.Protocol;

/// <summary>
/// A sound of an asset: the clip, when it starts, its delay and, when above 0, how long it loops.
/// </summary>
[Serializable]
public class SoundAssetDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool soundAssetName;
	}

	public Isset __isset;

	public string soundAssetName;

	/// <summary>
	/// bundleId, start, delay and loop have no isset flags. They are always written, as 0 when
	/// unassigned.
	/// </summary>
	public int soundAssetBundleId;

	public SoundAssetStart soundAssetStart;

	/// <summary>
	/// This is carried on the wire as a double and narrowed to float on read. For example, a double
	/// of 0.1 becomes the nearest float, and writing it back sends that float widened, not the
	/// original double.
	/// </summary>
	public float delaySeconds;

	public float loopDuration;

	public SoundAssetDM()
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
				if (tField.Type == TType.String)
				{
					this.soundAssetName = iprot.ReadString();
					this.__isset.soundAssetName = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.soundAssetBundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					// The number is cast without a range check, so a value the enum does not name
					// is kept.
					this.soundAssetStart = (SoundAssetStart)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.Double)
				{
					this.delaySeconds = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.Double)
				{
					// The same narrowing applies as for delaySeconds; a double too large for float
					// becomes infinity.
					this.loopDuration = (float)iprot.ReadDouble();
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
		TStruct struc = new TStruct("SoundAssetDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.soundAssetName != null)
		{
			tField.Name = "soundAssetName";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.soundAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "soundAssetBundleId";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.soundAssetBundleId);
		oprot.WriteFieldEnd();
		tField.Name = "soundAssetStart";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.soundAssetStart);
		oprot.WriteFieldEnd();
		tField.Name = "delaySeconds";
		tField.Type = TType.Double;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.delaySeconds);
		oprot.WriteFieldEnd();
		tField.Name = "loopDuration";
		tField.Type = TType.Double;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.loopDuration);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
