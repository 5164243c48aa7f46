/// <summary>
/// Adds a new component of type T to the interacter's actions container and appends it to the
/// interacter's actionList, so each call creates and registers another instance.
/// </summary>
public class InteractActionFactory : DisposableSingleton<InteractActionFactory> {
	public InteractAction AttachAction<T>(InteracterEntity interacter) where T : InteractAction {
		T action = interacter.entityPrefabBehaviour.actionsContainer.gameObject.AddComponent<T>();
		interacter.actionList.Add(action);
		return action;
	}
}
