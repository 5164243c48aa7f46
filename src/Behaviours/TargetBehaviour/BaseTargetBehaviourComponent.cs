/*
 * Holds the character being controlled; both targeting hooks do nothing until a subclass overrides
 * them.
 */
using UnityEngine;


namespace Behaviours.TargetBehaviour
{
	public class BaseTargetBehaviourComponent 
	{
		protected CharacterEntity self;

		public  BaseTargetBehaviourComponent( CharacterEntity entity )
		{
			self = entity;
		}

		public virtual void SearchForTarget()
		{
		}

		public virtual void UpdateCurrentTarget()
		{
		}
	}
}
