using System;
using Thrift.Protocol;

/// <summary>
/// Dialog shown during a wave: the camera zooms on an enemy and a hero speaks the localized lines.
/// </summary>
[Serializable]
public class WaveDialogDM : TAbstractBase, TBase
{
	/// <summary>
	/// Flags exist only for the string and list fields; the four float fields have none, so an
	/// absent one reads as 0.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool heroId;

		public bool enemyId;

		public bool soundId;

		public bool localizationTexts;
	}

	public Isset __isset;

	public string id;

	public string heroId;

	public string enemyId;

	public float delay;

	public float musicVolume;

	public float zoomInDelay;

	public float zoomOutDelay;

	public string soundId;

	public string[] localizationTexts;

	/// <summary>
	/// The speaking hero, filled in from heroId when the data model is post-processed; not sent.
	/// </summary>
	public HeroDM heroDM;

	public WaveDialogDM()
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
					this.id = iprot.ReadString();
					this.__isset.id = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.heroId = iprot.ReadString();
					this.__isset.heroId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.String)
				{
					this.enemyId = iprot.ReadString();
					this.__isset.enemyId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				// Floats travel as Thrift doubles. The cast back is exact for values this class
				// wrote, but a double from another writer is rounded to float precision.
				if (tField.Type == TType.Double)
				{
					this.delay = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.Double)
				{
					this.musicVolume = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.Double)
				{
					this.zoomInDelay = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.Double)
				{
					this.zoomOutDelay = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.String)
				{
					this.soundId = iprot.ReadString();
					this.__isset.soundId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.List)
				{
					TList _list1 = iprot.ReadListBegin();
					// An empty list yields an empty array and sets the flag; a null array was
					// simply not sent.
					this.localizationTexts = new string[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.localizationTexts[_i2] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.__isset.localizationTexts = true;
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
	/// heroDM is neither written nor read, so after a round trip it is null until it is filled in
	/// again.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("WaveDialogDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.id != null)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		if (this.heroId != null)
		{
			tField.Name = "heroId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.heroId);
			oprot.WriteFieldEnd();
		}
		if (this.enemyId != null)
		{
			tField.Name = "enemyId";
			tField.Type = TType.String;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.enemyId);
			oprot.WriteFieldEnd();
		}
		// The timing and volume fields are always written, widened to double, even when they are
		// 0.
		tField.Name = "delay";
		tField.Type = TType.Double;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.delay);
		oprot.WriteFieldEnd();
		tField.Name = "musicVolume";
		tField.Type = TType.Double;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.musicVolume);
		oprot.WriteFieldEnd();
		tField.Name = "zoomInDelay";
		tField.Type = TType.Double;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.zoomInDelay);
		oprot.WriteFieldEnd();
		tField.Name = "zoomOutDelay";
		tField.Type = TType.Double;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.zoomOutDelay);
		oprot.WriteFieldEnd();
		if (this.soundId != null)
		{
			tField.Name = "soundId";
			tField.Type = TType.String;
			tField.ID = 8;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.soundId);
			oprot.WriteFieldEnd();
		}
		if (this.localizationTexts != null)
		{
			tField.Name = "localizationTexts";
			tField.Type = TType.List;
			tField.ID = 9;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.localizationTexts.Length));
			foreach (string _elem4 in this.localizationTexts)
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
