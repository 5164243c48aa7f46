// Stand-in for the engine's Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		/// Enabling or disabling a script calls its OnEnable/OnDisable when its object is active.
		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value)
				{
					return;
				}
				enabledFlag = value;
				if (this is MonoBehaviour && !isDestroyed)
				{
					EngineHost.RefreshBehaviour((MonoBehaviour)this);
				}
			}
		}
	}
}
