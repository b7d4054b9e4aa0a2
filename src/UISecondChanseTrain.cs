/*
 * Runs a second-chance countdown screen. Start sets which offer buttons can be pressed and logs an
 * ad-offer analytics event. Update then counts interval down every frame, shows the crash window
 * once time runs out, and plays a tick animation whenever the displayed whole number changes.
 */
using System;
using UnityEngine;
using UnityEngine.Analytics.Experimental;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class UISecondChanseTrain : MonoBehaviour
{
    /// <summary>
    /// Seconds left on the countdown; Update subtracts frame time from it, and it can go below
    /// zero.
    /// </summary>
    public float interval = 10;

    public Text txt;

    public Text animTxt;

    public GameObject animObj;

    public GameObject crashedWindow;

    public Button btnGold;

    public Button btnAds;

    public virtual void Start()
    {
        // The gold option needs at least 2 gold.
        if (Player.gold < 2)
            ((Selectable)btnGold).interactable = false;
        ((Selectable)btnAds).interactable = false;
        // The ads button is enabled only when some network is reachable.
        if (Application.internetReachability != NetworkReachability.NotReachable)
            ((Selectable)btnAds).interactable = true;
        AnalyticsEvent.AdOffer(
            true,
            AdvertisingNetwork.UnityAds,
            ("SecondChance_" + Application.loadedLevelName == "SecondChance_EditorPlay") ? "Editor" : "Regular",
            (System.Collections.Generic.IDictionary<string, object>)null
        );
    }

    public virtual void Update()
    {
        interval -= Time.deltaTime;
        // Once interval is zero or less, this runs on every later frame; counting does not stop
        // here.
        if (!(interval > 0)) crashedWindow.SetActive(true);
        // Compares the last shown number with the new rounded value. For example, when interval
        // falls from 9.6 to 9.4, the display goes from 10 to 9, so "10" is copied to animTxt
        // before txt is updated.
        if (UnityBuiltins.parseInt(txt.text) != Mathf.RoundToInt(interval))
        {
            animTxt.text = txt.text;
            animObj.SetActive(true);
        }
        txt.text = Mathf.RoundToInt(interval) + string.Empty;
    }
}
