/// <summary>
/// When no model was supplied, builds a default one showing the first difficulty's name, then runs
/// the base start and the container reveal.
/// </summary>
public class MiniGameDifficultyUnlockedPopUpController : BaseAchievementPopUpController 
{
	protected override void Start()
    {
        if (model == null)
        {
            model = PopupDataModel.EmptyModel(SceneRegistry.PopUpScene);
            model.message = MissionUtils.LocalizeDifficulty(1);
        }
        base.Start();
        StartCoroutine(ShowContainerCoroutine());
	}
}
