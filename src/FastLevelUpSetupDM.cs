using System;
using Thrift.Protocol;

/// <summary>
/// Fast level-up cost multipliers of a hero, one per step (by step order - 1).
/// </summary>
[Serializable]
public class FastLevelUpSetupDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool fastLevelUpMultiplicators;
	}

	private FastLevelUpMultiplicatorDM[] _fastLevelUpMultiplicators;

	public FastLevelUpSetupDM.Isset __isset;

	/// <summary>
	/// Index i holds the multipliers of the step whose order is i + 1; for example, the step with
	/// order 3 reads index 2. The array must therefore cover every step order in use.
	/// </summary>
	public FastLevelUpMultiplicatorDM[] fastLevelUpMultiplicators
	{
		get
		{
			return this._fastLevelUpMultiplicators;
		}
		set
		{
			this.__isset.fastLevelUpMultiplicators = true;
			this._fastLevelUpMultiplicators = value;
		}
	}

	public FastLevelUpSetupDM()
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
				if (tField.Type == TType.List)
				{
					FastLevelUpMultiplicatorDM[] _fastLevelUpMultiplicators1;
					// Sized from the wire count and filled in wire order, which the index scheme
					// above relies on; an empty list gives an empty array.
					TList _list2 = iprot.ReadListBegin();
					_fastLevelUpMultiplicators1 = new FastLevelUpMultiplicatorDM[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						FastLevelUpMultiplicatorDM _elem4;
						_elem4 = new FastLevelUpMultiplicatorDM();
						_elem4.Read(iprot);
						_fastLevelUpMultiplicators1[_i3] = _elem4;
					}
					iprot.ReadListEnd();
					// Set only once every element has been read, so a read that fails part way
					// leaves the earlier array.
					this.fastLevelUpMultiplicators = _fastLevelUpMultiplicators1;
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
		TStruct struc = new TStruct("FastLevelUpSetupDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Left out when null or never set, so a reader then sees null rather than an empty array.
		if (this.fastLevelUpMultiplicators != null && this.__isset.fastLevelUpMultiplicators)
		{
			tField.Name = "fastLevelUpMultiplicators";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.fastLevelUpMultiplicators.Length));
			foreach (FastLevelUpMultiplicatorDM _iter5 in this.fastLevelUpMultiplicators)
			{
				_iter5.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
