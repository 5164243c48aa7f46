/*
 * MonoBehaviour that shows the frame rate averaged over updateInterval seconds in its GUIText,
 * colouring the text by speed. It removes itself when another FPS exists or the config disables
 * it, and it turns itself off without a GUIText.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
    public float updateInterval = 0.5f;

    private float accum = 0;
    private int frames = 0;
    private float timeleft;

    void Awake()
    {
        // Destroys the whole GameObject, not only this component.
        if ((FindObjectsOfType(typeof(FPS)).Length > 1) || !AppConfig.enableFPS)
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        if (!guiText)
        {
            Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }

        timeleft = updateInterval;
    }

    // Update is called once per frame
    void Update()
    {
        timeleft -= Time.deltaTime;
        // Adds this frame's instantaneous rate (scaled by timeScale), and the average over the
        // frame count is shown when the interval ends; 30 frames at 60 FPS over 0.5 seconds
        // average to 60.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        if (timeleft <= 0.0)
        {
            float fps = accum / frames;
            string format = System.String.Format("{0:F2} FPS", fps);
            guiText.text = format;

            // Below 10 is red, 10 up to 30 is yellow, 30 and above is green.
            if (fps < 10)
            {
                guiText.material.color = Color.red;
            }
            else if (fps < 30)
            {
                guiText.material.color = Color.yellow;
            }
            else
            {
                guiText.material.color = Color.green;
            }

            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }
}
