/// <summary>
/// What the buttons of a popup do by default: close the popup, then run the action its model
/// gives that button.
/// </summary>
public static class Presentor
{
	public static void OnLeftButton(PopupDataModel model)
	{
		PopupManager.DestroyPopup(model);
		if (model != null && model.leftAction != null)
		{
			model.leftAction();
		}
	}

	public static void OnRightButton(PopupDataModel model)
	{
		PopupManager.DestroyPopup(model);
		if (model != null && model.rightAction != null)
		{
			model.rightAction();
		}
	}

}
