using System.Collections.Generic;

/// <summary>
/// Sums the modifiers of the equipped relics of one kind (hero or tower) per stat.
/// </summary>
public class RelicStatsManager
{
	private Dictionary<RelicModifierType, StatsManagerInfo> infos = new Dictionary<RelicModifierType, StatsManagerInfo>();

	/// <summary>
	/// Relics of another kind than relicType are left out.
	/// </summary>
	public RelicStatsManager(IEnumerable<RelicEquipSlot> relics, RelicType relicType)
	{
		foreach (RelicEquipSlot slot in relics)
		{
			if (slot.relicDM == null || slot.relicDM.relicType != relicType)
			{
				continue;
			}
			foreach (RelicChunkDM chunk in slot.relicDM.relicChunks)
			{
				StatsManagerInfo info;
				if (!infos.TryGetValue(chunk.relicModifierType, out info))
				{
					info = new StatsManagerInfo();
					infos[chunk.relicModifierType] = info;
				}
				info.Add(chunk.amountType, chunk.value);
			}
		}
	}

	/// <summary>
	/// False when no relic modifies that stat.
	/// </summary>
	public bool TryGetInfo(RelicModifierType modifierType, out StatsManagerInfo info)
	{
		return infos.TryGetValue(modifierType, out info);
	}
}
