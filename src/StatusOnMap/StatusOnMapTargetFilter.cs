/*
 * Base component for filters that decide through IsValid whether an entity passes.
 */
using UnityEngine;

namespace StatusOnMap
{
	public abstract class StatusOnMapTargetFilter : MonoBehaviour
	{
		public abstract bool IsValid (Entity entity);
	}
}
