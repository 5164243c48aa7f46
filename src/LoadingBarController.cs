using UnityEngine;

/// <summary>
/// Fills a bar with count / fullCount and shows the title with a rounded percentage.
/// </summary>
public class LoadingBarController : MonoBehaviour
{
    public UISprite barSprite;
    public UILabel loadingLabel;

    [HideInInspector]
    public int fullCount
    {
        get
        {
            return _fullCount;
        }
        set
        {
            this._fullCount = value;
            this.isDirty = true;
        }
    }
    private int _fullCount;

    [HideInInspector]
    public string title
    {
        get
        {
            return _title;
        }
        set
        {
            this._title = value;
            this.isDirty = true;
            
            // Setting a title is what reveals the label that Awake hides.
            if(!loadingLabel.gameObject.activeSelf)
            {
                loadingLabel.gameObject.SetActive(true);
            }
        }
    }
    
    private int count = 0;
    private string _title;
    private bool isDirty = true;

    public void InitializeCounter()
    {
        count = 0;
    }

    protected void Awake()
    {
        loadingLabel.gameObject.SetActive(false);
        barSprite.fillAmount = 0;
    }

    public void AddToCount(int n = 1)
    {
        count += n;
        isDirty = true;
    }

    protected void Update()
    {
        // Nothing is drawn until a title is set, so counts added earlier show on the first update
        // after that.
        if (string.IsNullOrEmpty(title))
        {
            return;
        }
        if (isDirty)
        {
            // A zero fullCount yields 0 rather than a division by zero; count 2 of 3 gives 0.67,
            // shown as 67.
            var percent = fullCount != 0 ? (1.0f * count) / (1.0F * fullCount) : 0;
            barSprite.fillAmount = percent;
            loadingLabel.SetLocalizationParameters(new object[] { title, Mathf.RoundToInt(percent * 100)});
            isDirty = false;
        }
    }
}
