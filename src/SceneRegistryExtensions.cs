/// <summary>
/// Shortcuts on scene names.
/// </summary>
public static class SceneRegistryExtensions
{
	/// <summary>
	/// A popup model for this popup scene with nothing else in it.
	/// </summary>
	public static PopupDataModel EmptyModel(this SceneRegistry scene)
	{
		return PopupDataModel.EmptyModel(scene);
	}
}
