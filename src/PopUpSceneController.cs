/// <summary>
/// The plain popup of PopUpScene and PausePopUpScene: the title, message and button labels of its
/// PopupDataModel, with the base class's button handlers.
/// </summary>
public class PopUpSceneController : PopupController
{
}
