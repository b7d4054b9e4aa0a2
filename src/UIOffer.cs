/*
 * Shows a timed offer. The key named nameOffer holds its length in seconds, and "_StartTime"
 * records when it was first shown. Start shows the window the first time and destroys the object
 * if the offer is missing, expired or starts in the future. Update displays the remaining time and
 * removes the offer when it expires.
 */
#pragma warning disable 0618

using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class UIOffer : MonoBehaviour
{
    public GameObject windowOffer;
    public string nameOffer;
    public Text[] timers;

    public void Start()
    {
        if (PlayerPrefs.HasKey(nameOffer) && (!PlayerPrefs.HasKey(nameOffer + "_FirstOpen")))
        {
            PlayerPrefs.SetInt(nameOffer + "_FirstOpen", 1);
            PlayerPrefs.SetInt(nameOffer + "_StartTime", GetTickCount());
            windowOffer.SetActive(true);
        }
        else
        {
            if (!PlayerPrefs.HasKey(nameOffer) || PlayerPrefs.GetInt(nameOffer + "_StartTime") > GetTickCount())
            {
                Destroy(gameObject);
                return;
            }

            if (PlayerPrefs.GetInt(nameOffer) + PlayerPrefs.GetInt(nameOffer + "_StartTime") < GetTickCount())
            {
                DeleteOffer();
                Destroy(gameObject);
            }
            else
            {
                if (!PlayerPrefs.HasKey(nameOffer))
                    Destroy(gameObject);
            }
        }
    }

    public void Update()
    {
        int timestemp = PlayerPrefs.GetInt(nameOffer + "_StartTime") + PlayerPrefs.GetInt(nameOffer);
        int currentTime = timestemp - GetTickCount();

        for (int i = 0; i < timers.Length; i++)
            timers[i].text = String.Format("{0:D2}:{1:D2}:{2:D2}", (int)(currentTime / (60 * 60)), (int)(currentTime / 60 % 60), (int)(currentTime % 60));


        if (PlayerPrefs.GetInt(nameOffer) + PlayerPrefs.GetInt(nameOffer + "_StartTime") < GetTickCount())
        {
            DeleteOffer();
            Destroy(gameObject);
        }
    }

    public void DeleteOffer()
    {
        PlayerPrefs.DeleteKey(nameOffer);
    }

    public int GetTickCount()
    {
        // Masking off the sign bit keeps the tick count non-negative, and dividing by 1000 gives
        // whole seconds since system start.
        return (Environment.TickCount & Int32.MaxValue) / 1000;
    }
}
