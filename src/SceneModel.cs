/// <summary>
/// What a scene was opened with. Screens derive their own Model from it; the scene history is
/// the chain of models through _previous.
/// </summary>
public class SceneModel
{
	/// <summary>The scene this model was opened for (set when the scene is pushed).</summary>
	public SceneRegistry _scene;

	/// <summary>The model of the scene to go back to, or null.</summary>
	public SceneModel _previous;
}
