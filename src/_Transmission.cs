/*
 * Two-position stepper over the children of modes, starting at index 0, with the next and previous
 * buttons hidden by Update at the ends. Unlike the metric and mode screens, it saves nothing, so
 * the choice lives only in modeId.
 */
using UnityEngine;

public class _Transmission : MonoBehaviour {

    public GameObject modes;

    int modeId;

    public GameObject nextSettings, previousSettings;

    void Start()
    {
        SetDefaultMode();
    }

    void Update()
    {
        // Index 1 is the last of the two; the next button is hidden there and shown at 0.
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
    }

    #region Mode Selection
    public void OnNextMode()
    {
        if (nextSettings.activeSelf)
        {
            // From 0, a click gives 1, hiding child 0 and showing child 1.
            modeId++;

            if (modeId <= 1)
            {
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
                modes.transform.GetChild(modeId + 1).gameObject.SetActive(false);
                modes.transform.GetChild(modeId).gameObject.SetActive(true);
            }
        }
    }
    #endregion
}
