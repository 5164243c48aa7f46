using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// Arena scenario features from a wave number on, per bracket.
/// </summary>
[Serializable]
public class ScenarioFeaturesConfigDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool bracketsConfig;
	}

	public Isset __isset;

	public int waveCount;

	public List<ScenarioBracketConfigDM> bracketsConfig;

	public ScenarioFeaturesConfigDM()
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
				if (tField.Type == TType.I32)
				{
					this.waveCount = iprot.ReadI32();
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
					// Every read of field 2 replaces the list instead of appending to it, so
					// entries from an earlier Read do not survive.
					this.bracketsConfig = new List<ScenarioBracketConfigDM>();
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						ScenarioBracketConfigDM _elem3;
						_elem3 = new ScenarioBracketConfigDM();
						_elem3.Read(iprot);
						this.bracketsConfig.Add(_elem3);
					}
					iprot.ReadListEnd();
					this.__isset.bracketsConfig = true;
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
		TStruct struc = new TStruct("ScenarioFeaturesConfigDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "waveCount";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.waveCount);
		oprot.WriteFieldEnd();
		// Only null is checked here; __isset is not consulted. An empty list still goes out with a
		// count of zero.
		if (this.bracketsConfig != null)
		{
			tField.Name = "bracketsConfig";
			tField.Type = TType.List;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.bracketsConfig.Count));
			foreach (ScenarioBracketConfigDM _elem4 in this.bracketsConfig)
			{
				_elem4.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
