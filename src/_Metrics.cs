/*
 * Two-position stepper over the children of modes (indices 0 and 1) that writes the current index
 * to the "metric" preference. Start resets both the screen and the saved preference to 0,
 * overwriting any earlier value each time this component starts. The buttons are hidden at the
 * ends and ignored while hidden.
 */
using UnityEngine;

public class _Metrics : MonoBehaviour {

    public GameObject modes;

    int modeId;

    public GameObject nextSettings, previousSettings;

    void Start()
    {
        SetDefaultMode();
    }

    void Update()
    {
        // Index 1 is the last of the two modes, so the next button hides there.
        if (modeId == 1)
        {
            if (nextSettings.activeSelf)
            {
                nextSettings.SetActive(false);
            }
        }
        else
        {
            nextSettings.SetActive(true);
        }

        if (modeId == 0)
        {
            if (previousSettings.activeSelf)
            {
                previousSettings.SetActive(false);
            }
        }
        else
        {
            previousSettings.SetActive(true);
        }

    }

    void SetDefaultMode()
    {
        modes.transform.GetChild(0).gameObject.SetActive(true);
        modeId = 0;
		
		PlayerPrefs.SetInt("metric", modeId);
    }

    #region Mode Selection
    public void OnNextMode()
    {
        if (nextSettings.activeSelf)
        {
            modeId++;

            if (modeId <= 1)
            {
                // The preference is written only while the new index is in range, before the
                // children swap.
                PlayerPrefs.SetInt("metric", modeId);
                modes.transform.GetChild(modeId - 1).gameObject.SetActive(false);
                modes.transform.GetChild(modeId).gameObject.SetActive(true);
            }
        }
    }

    public void OnPreviousMode()
    {
        if (previousSettings.activeSelf)
        {
            modeId--;

            if (modeId >= 0)
            {
                PlayerPrefs.SetInt("metric", modeId);
                modes.transform.GetChild(modeId + 1).gameObject.SetActive(false);
                modes.transform.GetChild(modeId).gameObject.SetActive(true);
            }
        }
    }
    #endregion
}
