/*
 * Fills and places the wave preview panel. Configure runs when a wave's markers are created: it
 * totals each enemy type over the visible subwaves, writes one line per type, places the tap-again
 * label below and sizes the background. Update keeps the panel beside the preview holder, opposite
 * its arrow, and clamps it inside the screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class WavePreviewController : MonoBehaviour {
	/// <summary>
	/// About 0.7071; dividing by it stretches the off-axis component so it reaches the full offset
	/// at 45 degrees.
	/// </summary>
	private float SIN_45 = Mathf.Sin(45*Mathf.Deg2Rad);
    private const float distanceBetweenItems = 7.0f;
	public Transform positioner;
	public Transform container;
	public Vector2 offset;

	public UILabel enemiesLabel;
    public UILabel incomingWaveLabel;
    public UILabel tapAgainToCallLabel;

    public UIWidget spriteBackground;

    public int heightOffset;

	/// <summary>
	/// Taken from the label's own text on the first Configure and used as the format for every
	/// line, with {0} the enemy short name and {1} the count.
	/// </summary>
	private string localizationText = string.Empty;

    void Awake(){
        Update();
    }

    /// <summary>
    /// Hidden subwaves are left out, matching the markers. Counts add up per enemy id: a group with
    /// 3 of one enemy and another with 2 of it plus 1 of a second give lines for 5 and 1.
    /// </summary>
    public void Configure(Wave wave) {
        if (string.IsNullOrEmpty(localizationText)) {
            localizationText = enemiesLabel.text;
        }

        Dictionary<string, int> enemies = new Dictionary<string, int>();

        foreach (Subwave subwave in wave.subwaves) {
            if (subwave.subwaveDM.hideSubWaveMarker)
                continue;

            EnemyGroupDM enemyGroup = DisposableSingleton<MiniGameManager>.instance.model.missionDefinition.enemyGroupsDM[subwave.subwaveDM.enemyGroupId];

            foreach (EnemyChunkDM chunk in enemyGroup.enemyChunks) {
                string enemyId = chunk.enemyId;
                int amount = chunk.enemyAmount; 

                if (enemies.ContainsKey(enemyId)) {
                    enemies[enemyId] += amount;
                }
                else {
                    enemies.Add(enemyId, amount);
                }
            }
        }

        List<string> enemiesKeys = new List<string>(enemies.Keys);

        string text = string.Empty;
        enemiesLabel.text = string.Empty;

        for (int i = 0; i < enemiesKeys.Count && i < enemies.Count; i++) {

            if (i > 0) {
                text += "\n";
            }

            string enemyId = enemiesKeys[i];
            text += string.Format(localizationText, ClientDataModel.current.enemiesDM[enemyId].shortName, enemies[enemyId].ToString());

        }
        enemiesLabel.text = text;

        SetPositions(enemiesKeys.Count);

        Vector2 itemSize = GetItemsSize();
        spriteBackground.height = (int)itemSize.y + heightOffset;
        spriteBackground.width = (int)itemSize.x;
    }

    /// <summary>
    /// Height is the text plus a 7 gap on each side; width is the wider of that and the header or
    /// tap label plus 28. Text 100 wide gives 114, a header 120 wide gives 148, so 148 is used.
    /// </summary>
    private Vector2 GetItemsSize() {
        Vector2 size = Vector2.zero;

        size.y = enemiesLabel.printedSize.y + distanceBetweenItems * 2;

        size.x = enemiesLabel.printedSize.x + distanceBetweenItems * 2;

        float incomingWaveAndTappingLabelWidth = Mathf.Max(incomingWaveLabel.printedSize.x + 28, tapAgainToCallLabel.printedSize.x + 28);

        size.x = Mathf.Max(incomingWaveAndTappingLabelWidth, size.x);

        return size;
    }

    /// <summary>
    /// The tap-again label goes below the enemy text by its printed height plus two gaps: height 40
    /// gives y = -(40 + 7) - 7 = -54.
    /// </summary>
    private void SetPositions(int activeItems) {
        enemiesLabel.gameObject.transform.localPosition = Vector3.zero;

        float tapAgainPosition = -(enemiesLabel.printedSize.y + distanceBetweenItems);

        Vector3 tapAgainPos = tapAgainToCallLabel.gameObject.transform.localPosition;
        tapAgainPos.y = tapAgainPosition - distanceBetweenItems;
        tapAgainToCallLabel.gameObject.transform.localPosition = tapAgainPos;
    }
	
	void Update(){
        WaveMarkerDisplay waveMarker = DisposableSingleton<WaveMarkerUI>.instance.waveMarkerWithPreview;
		if(waveMarker != null){
            transform.position = waveMarker.transform.position;
			// Adding 180 reverses the arrow so the panel sits opposite it. The dominant axis is
			// pinned at its full offset and the other scaled by its sine or cosine over SIN_45: an
			// arrow at 0 degrees gives cos -1, sin 0, so the panel sits offset.x to the left.
			float angle = (waveMarker.arrowContainer.eulerAngles.z + 180) * Mathf.Deg2Rad;
			float cosAngle = Mathf.Cos(angle);
			float sinAngle = Mathf.Sin(angle);
			
			if(Mathf.Abs(cosAngle) > Mathf.Abs(sinAngle)){
				positioner.localPosition = Mathf.Sign(cosAngle) * offset.x * Vector3.right + sinAngle * offset.y * Vector3.up/SIN_45;
			}else{
				positioner.localPosition = cosAngle * offset.x * Vector3.right / SIN_45 + Mathf.Sign(sinAngle) * offset.y * Vector3.up;
			}

			Vector3 bottomLeftScreen = DisposableSingleton<UIManager>.instance.mainCamera.ViewportToWorldPoint(new Vector3(0, 0, DisposableSingleton<UIManager>.instance.mainCamera.nearClipPlane));
			Vector3 topRightScreen = DisposableSingleton<UIManager>.instance.mainCamera.ViewportToWorldPoint(new Vector3(1, 1, DisposableSingleton<UIManager>.instance.mainCamera.nearClipPlane));

            Vector3 newPosition = positioner.position;

			// Each screen edge is inset by half the offset times the container's world scale,
			// keeping the panel on screen.
			if(newPosition.x < bottomLeftScreen.x + offset.x*0.5f*container.transform.lossyScale.x){
                newPosition.x = bottomLeftScreen.x + offset.x*0.5f*container.transform.lossyScale.x;
			}

			if(newPosition.y < bottomLeftScreen.y + offset.y*0.5f*container.transform.lossyScale.y){
                newPosition.y = bottomLeftScreen.y + offset.y*0.5f*container.transform.lossyScale.y;
			}

            if (newPosition.x > topRightScreen.x - offset.x * 0.5f * container.transform.lossyScale.x) {
                newPosition.x = topRightScreen.x - offset.x * 0.5f * container.transform.lossyScale.x;
            }

            if (newPosition.y > topRightScreen.y - offset.y * 0.5f * container.transform.lossyScale.y) {
                newPosition.y = topRightScreen.y - offset.y * 0.5f * container.transform.lossyScale.y;
            }

			container.position = newPosition;

		}
	}

    /// <summary>
    /// The panel is active only while a holder is set, so a tap here calls that holder's wave
    /// early.
    /// </summary>
    public void OnClick() {
        DisposableSingleton<WaveMarkerUI>.instance.waveMarkerWithPreview.OnCallEarly();
    }
}
