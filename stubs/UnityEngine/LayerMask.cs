// Stand-in for the engine's LayerMask: layer names from a fixed table standing in for the project's layer settings.
using System;

namespace UnityEngine
{
	public struct LayerMask
	{
		/// Layer names by number: the engine's built-in ones, then the game's own layers from 8 on.
		private static readonly string[] names =
		{
			"Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"MiniGameBackground", "CollisionObjects", "BattleSceneTap", "PlayerHitbox",
			"EnemyHitbox", "PlayerDetector", "EnemyDetector", "NeutralDetector", "List",
		};

		private int m_Mask;

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

		public static implicit operator LayerMask(int intVal)
		{
			LayerMask mask = new LayerMask();
			mask.m_Mask = intVal;
			return mask;
		}

		/// The layer's number, or -1 for a name that is no layer.
		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName))
			{
				return -1;
			}
			return Array.IndexOf(names, layerName);
		}

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string name in layerNames)
			{
				int layer = NameToLayer(name);
				if (layer != -1)
				{
					mask |= 1 << layer;
				}
			}
			return mask;
		}
	}
}
