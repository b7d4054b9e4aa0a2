/*
 * Shows the saved music and quality choices as on/off objects at start, while QualityHigh and
 * QualityLow store the quality choice in PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class setting
{
    public GameObject on;

    public GameObject off;

    public setting()
    {
    }
}

[Serializable]
public class UISetSetting : MonoBehaviour
{
    /// <summary>
    /// Index 0 is music and index 1 is quality, so at least two entries are needed.
    /// </summary>
    public setting[] settings;

    public virtual void Start()
    {
        // Only a stored 1 counts as on; a missing key reads as 0 and shows off.
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            settings[0].on.active = true;
            settings[0].off.active = false;
        }
        else
        {
            settings[0].on.active = false;
            settings[0].off.active = true;
        }
        if (PlayerPrefs.GetInt("Quallity") == 1)
        {
            settings[1].on.active = true;
            settings[1].off.active = false;
        }
        else
        {
            settings[1].on.active = false;
            settings[1].off.active = true;
        }
    }

    public virtual void QualityHigh()
    {
        // This only writes the pref; the on/off objects change only when Start runs again.
        PlayerPrefs.SetInt("Quallity", 1);
    }

    public virtual void QualityLow()
    {
        PlayerPrefs.SetInt("Quallity", 0);
    }
}
