/// <summary>
/// The plain popup of PopUpScene and PausePopUpScene: the title, message and button labels of its
/// PopupDataModel, with the base class's button handlers; it shows the buttons its model has.
/// </summary>
public class PopUpSceneController : PopupController
{
	public UnityEngine.GameObject dismissButton;

	protected override void Start()
	{
		base.Start();
		if (model != null)
		{
			leftButton.SetActive(model.hasLeftButton);
			dismissButton.SetActive(model.addDismissButton);
		}
	}
}
