/*
 * Steps through three exclusive children of modes with next and previous buttons, starting on the
 * middle one (index 1). Update hides whichever button would leave the range 0–2, and the handlers
 * ignore clicks while their button is hidden. The chosen index lives only in modeId and is not
 * saved.
 */
using UnityEngine;

public class _Graphics : MonoBehaviour {

    public GameObject modes;

    int modeId;

    public GameObject nextSettings, previousSettings;

    void Start()
    {
        SetDefaultMode();
    }

    void Update()
    {
        // Index 2 is the last child; in every other state the next button is switched on each
        // frame.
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
        modes.transform.GetChild(1).gameObject.SetActive(true);
        modeId = 1;
    }

    #region Mode Selection
    public void OnNextMode()
    {
        if (nextSettings.activeSelf)
        {
            // From 1, a click gives 2, hides child 1 and shows child 2; Update then hides the next
            // button.
            modeId++;

            if (modeId <= 2)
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
