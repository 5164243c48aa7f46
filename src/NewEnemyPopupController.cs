using System;
using UnityEngine;

/// <summary>
/// Popup to show for a new enemy.
/// </summary>
public class NewEnemyPopupController : PopupController
{
    public class Model : PopupDataModel
    {
        public EnemyDM enemyDM;
    }

    /// <summary>
    /// The name label.
    /// </summary>
    public UILabel nameLabel;

    /// <summary>
    /// The description label.
    /// </summary>
    public UILabel descriptionLabel;

    public UILabel description2Label;

    /// <summary>
    /// The character previewer.
    /// </summary>
    public CharacterPreviewer characterPreviewer;

    public Camera UIcamera;
    public GameObject scene3DContainer;

    /// <summary>
    /// Enemy data model.
    /// </summary>
    private NewEnemyPopupController.Model enemyPopUpModel;

    public UITexture overlayTexture;

    /// <summary>
    /// Start this instance.
    /// </summary>
    protected override void Start()
    {
        // The model must be a NewEnemyPopupController.Model, or the lines that follow throw.
        this.enemyPopUpModel = this.model as NewEnemyPopupController.Model;

        this.nameLabel.text = this.enemyPopUpModel.enemyDM.name;
        this.descriptionLabel.text = this.enemyPopUpModel.enemyDM.description;
        description2Label.text = enemyPopUpModel.enemyDM.description_2;

        this.characterPreviewer.shouldReactToTap = false;
        characterPreviewer.SetCharacterCameraRect();

        StartCoroutine(this.characterPreviewer.ChangeAsset(this.enemyPopUpModel.enemyDM));
    }

    protected override void AdjustCameraAndPosition()
    {
        UIcamera.depth = model.id + cameraDepthDelta;

        // Take advantage of the fact the that enemy preview is far away from the other obects in the scene and
        // use the position of the object as compensation for camera offset from container object position
        transform.AddLocalPosition(new UnityEngine.Vector3(model.id * 1000, -1000, -model.id));

        Resize();
    }

    void Resize()
    {
        // Integer pixel sizes are divided as floats, so the ratios keep their fraction, e.g. 1920/1080
        // gives about 1.78.
        float widthRatio = Math.Max((float)UIcamera.pixelWidth / UIcamera.pixelHeight, 1f);
        float heightRatio = Math.Max((float)UIcamera.pixelHeight / UIcamera.pixelWidth, 1f);

        overlayTexture.transform.localScale = new Vector3(widthRatio, heightRatio, 1f);
    }

    /// <summary>
    /// Raises the left button event.
    /// </summary>
    public override void OnLeftButton()
    {
        Destroy(scene3DContainer);
        // Game time is resumed before the popup is destroyed.
        Singleton<MiniGameRealTime>.instance.ResumeTime();
        PopupManager.DestroyPopup(this.enemyPopUpModel);
    }
}
