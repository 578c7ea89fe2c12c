/*
 * Three-position stepper over the children of modes, starting at index 0 and saving the current
 * index under "mode" on start and after every accepted step. The saved value is reset to 0
 * whenever this component starts. Update hides the next button at 2 and the previous button at 0.
 */
using UnityEngine;

public class _ModeSelection : MonoBehaviour {

    public GameObject modes;

    int modeId;

    public GameObject nextSettings, previousSettings;

    void Start()
    {
        SetDefaultMode();
    }

    void Update()
    {
        // Index 2 is the last of the three modes; at 0 the previous button is hidden instead.
        if (modeId == 2)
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
        PlayerPrefs.SetInt("mode", modeId);
    }

    #region Mode Selection
    public void OnNextMode()
    {
        if (nextSettings.activeSelf)
        {
            modeId++;

            if (modeId <= 2)
            {
                 PlayerPrefs.SetInt("mode", modeId);
                modes.transform.GetChild(modeId - 1).gameObject.SetActive(false);
                modes.transform.GetChild(modeId).gameObject.SetActive(true);
            }
        }
    }

    public void OnPreviousMode()
    {
        if (previousSettings.activeSelf)
        {
            // From 1, a click gives 0, saves 0, hides child 1 and shows child 0; Update then hides
            // the previous button.
            modeId--;

            if (modeId >= 0)
            {
                  PlayerPrefs.SetInt("mode", modeId);
                modes.transform.GetChild(modeId + 1).gameObject.SetActive(false);
                modes.transform.GetChild(modeId).gameObject.SetActive(true);
            }
        }
    }
    #endregion
}
