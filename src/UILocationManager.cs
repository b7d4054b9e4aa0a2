/*
 * Runs a location-selection menu. A location opens when the player's rating reaches its
 * requirement, through saved "Open_" PlayerPrefs flags, or by buying it with gold. Buttons or
 * swipes change the shown location, and the menu shows an open, closed or secret-closed panel for
 * it. Awake runs SetLocationList before CheckOpenedLocation, so unlocks earned by rating are saved
 * as keys before those keys are read back. Every frame, Update crossfades the location images,
 * fades the music before loading the Splash scene, and refreshes the panels after a purchase.
 * currentLoc indexes both LocList and mission.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Object = UnityEngine.Object;
using SmartLocalization;
using UnityEngine.SceneManagement;
using SA.Common.Pattern;

[Serializable]
public class UILocationManager : MonoBehaviour
{
    public Location[] LocList;
    /// <summary>
    /// Index into LocList and mission; ChangeLocation clamps it to a valid range.
    /// </summary>
    private int currentLoc = 0;
    private int oldLoc;
    private bool fade = false;
    public Text LocationTitle;

    public GameObject CloseWindow;
    public Text CloseMapRaitingText;
    public Text ClosePlayerRaitingText;
    public Image CloseProgressMapFill;
    public GameObject CloseSecretWindow;

    public Text MapRaitingText;
    public Text PlayerRaitingText;
    public Image ProgressMapFill;

    public GameObject OpenWindow;
    public AudioSource sound;
    public bool musicFade = false;

	/// <summary>
	/// Gold price of the current location; OnEnable shows it and enables the buy button only if the
	/// player can afford it.
	/// </summary>
	public int cost = 50;
	public Text costText;

    public UISwitchLevelDifficult levelDifficult;

    public MissionOnLevel[] mission;

    public Swype swype;

    public Button btnNext;
    public Button btnPrev;
    public Button btnPrevOwnLoc;

    public GameObject dontRepaired;

    
    public void Awake()
    {
		SetLocationList();
        CheckOpenedLocation();
        OpenWindow.SetActive(false);
        CloseWindow.SetActive(false);
        CloseSecretWindow.SetActive(false);
    }

	public void OnEnable()
	{
		// This check runs only when the component is enabled, so gold spent or earned afterwards
		// does not change the button here.
		if (Player.gold < cost)
			costText.transform.parent.GetComponent<Button>().interactable = false;
		else
			costText.transform.parent.GetComponent<Button>().interactable = true;


		costText.text = cost + "";


        // A missing "Editor_Count_Room" key reads as 0, which hides the button.
        if (PlayerPrefs.GetInt("Editor_Count_Room") > 0)
            btnPrevOwnLoc.gameObject.SetActive(true);
        else
            btnPrevOwnLoc.gameObject.SetActive(false);
    }

    public void FirstCheckOpenLocation()
    {
        SetLocationList();
    }

    private void SetLocationList()
    {
        for (int i = 0; i < LocList.Length; i++)
        {
            // The scaled value is written back into minRaiting, so a later call scales the
            // already-scaled value; with factor 1.5, 100 becomes 150 after one call and 225 after
            // two.
            LocList[i].minRaiting = (int)(LocList[i].minRaiting * ABTestingWrapper.GetFloat("RaitingForOpenLocationMultilpier", 1f));

            if (Player.raiting >= LocList[i].minRaiting)
            {
                LocList[i].open = true;
                // Index 0 never raises the new-level notice; other locations raise it only once,
                // before their Open_ key first exists.
                if (i != 0 && (!PlayerPrefs.HasKey("Open_" + LocList[i].nameLevel)))
                {
                    PlayerPrefs.SetString("NewOpenLevel", LocList[i].nameLevel);
                    GooglePlayManager.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID");
                    Debug.Log("LocationManager: NewOpenLevel - " + LocList[i].nameLevel);									
                }
                    
                PlayerPrefs.SetInt("Open_" + LocList[i].nameLevel, 1);
            }
        }                     
    }

    public void CheckOpenedLocation()
    {
        // The loop starts at 1, so only SetLocationList sets location 0's flag; a stored value
        // other than 1 leaves the flag unchanged.
        for (int i = 1; i < LocList.Length; i++)
        {
            if (!PlayerPrefs.HasKey("Open_" + LocList[i].nameLevel))
            {
                LocList[i].open = false;
            }
            else
            {
                if (PlayerPrefs.GetInt("Open_" + LocList[i].nameLevel) == 1)
                {
                    LocList[i].open = true; 
                }
            }
        }
           changeTitle(currentLoc);
           ChangeWindow(currentLoc);
    }

    public void NextLocation()
    {
        ChangeLocation(this.currentLoc + 1);
    }

    public void PrevLocation()
    {
        ChangeLocation(this.currentLoc - 1);
    }

    public void ChangeLocation(int num)
    {
        
        // On the last location, NextLocation clamps back to the same index and only re-shows it.
        num = Mathf.Clamp(num, 0, LocList.Length - 1);
        // The previous mission is hidden before the index changes, and mission needs at least as
        // many entries as LocList.
        mission[currentLoc].gameObject.SetActive(false);
        oldLoc = currentLoc;
        currentLoc = num;
        changeTitle(currentLoc);
        ChangeWindow(currentLoc);
        mission[currentLoc].gameObject.SetActive(true);

        // On the first location the back button gives way to the own-location button when editor
        // rooms exist.
        if (currentLoc == 0)
        {
            btnPrev.gameObject.SetActive(false);
            if (PlayerPrefs.GetInt("Editor_Count_Room") > 0)
                btnPrevOwnLoc.gameObject.SetActive(true);
            else
                btnPrevOwnLoc.gameObject.SetActive(false);
        }
        else
        {
            btnPrevOwnLoc.gameObject.SetActive(false);
            btnPrev.gameObject.SetActive(true);
        }

        if (currentLoc >= LocList.Length - 1)
            btnNext.interactable = false;
        else
            btnNext.interactable = true;

        // The selected location's scene name is saved so it persists outside this menu.
        PlayerPrefs.SetString("CurrentLocation", LocList[currentLoc].nameLevel);
    }

	public void BuyLocationGold()
	{
		// The location is unlocked only when the gold purchase succeeds; CheckOpenedLocation
		// already redraws the window.
		if (Player.buyItemByGold(cost))
		{
			PlayerPrefs.SetInt("Open_" + LocList[currentLoc].nameLevel, 1);
			CheckOpenedLocation();            
            ChangeWindow(currentLoc);
		}
	}

    private void changeTitle(int id)
    {
        LocationTitle.text = Locations.getNameByNameScene(LocList[id].nameLevel);
        levelDifficult.Switch(LocList[id].nameLevel);
    }

    private void ChangeWindow(int idLoc)
    {
        // All three panels are hidden first, so exactly one is visible when this method ends.
        OpenWindow.SetActive(false);
        CloseWindow.SetActive(false);
        CloseSecretWindow.SetActive(false);
        // "Level_11" uses the secret panel when locked; every other locked location uses the
        // regular closed panel.
        if (LocList[idLoc].nameLevel == "Level_11" && (!LocList[idLoc].open))
        {
            ClosePlayerRaitingText.text = SmartLocalization.LanguageManager.Instance.GetTextValue("LocationList.YourRaiting") + " " + Player.raiting + "";
            CloseMapRaitingText.text = SmartLocalization.LanguageManager.Instance.GetTextValue("LocationList.MapRaiting") + " " + LocList[idLoc].minRaiting + "";
            // Progress is rating over requirement; for example, 30 / 120 gives 0.25, and Image
            // clamps values above 1.
            CloseProgressMapFill.fillAmount = (float)Player.raiting / (float)LocList[idLoc].minRaiting;

            CloseSecretWindow.SetActive(true);
        }
        else
        {
            if (!LocList[idLoc].open)
            {
                CloseWindow.SetActive(true);

                PlayerRaitingText.text = SmartLocalization.LanguageManager.Instance.GetTextValue("LocationList.YourRaiting") + " " + Player.raiting + "";
                MapRaitingText.text = SmartLocalization.LanguageManager.Instance.GetTextValue("LocationList.MapRaiting") + " " + LocList[idLoc].minRaiting + "";
                ProgressMapFill.fillAmount = (float)Player.raiting / (float)LocList[idLoc].minRaiting;

                // Child 1 of child 4 holds one entry per location starting at location 1, so
                // location 3 shows child 2 after all are hidden.
                for (int i = 0; i < CloseWindow.transform.GetChild(4).GetChild(1).childCount; i++)
                {
                    CloseWindow.transform.GetChild(4).GetChild(1).GetChild(i).gameObject.SetActive(false);
                }

                CloseWindow.transform.GetChild(4).GetChild(1).GetChild(idLoc - 1).gameObject.SetActive(true);
            }
            else
            {

                OpenWindow.SetActive(true);
            }
        }
        Debug.Log("change loc window " + idLoc);

    }

    public void OpenSplash()
    {
        // Starting requires a strength above 6; setting musicFade lets Update fade the music and
        // load the level.
        if (Player.GetCurrentStrength() > 6)
            musicFade = true;
        else
            dontRepaired.SetActive(true);
    }

    public void Update()
    {
        // Swipe code 4 goes forward and 3 goes back; resetting to 0 makes one swipe move one step.
        if (swype.swype == 4)
        {
            NextLocation();
            swype.swype = 0;
        }
        else if(swype.swype == 3)
        {
            PrevLocation();
            swype.swype = 0;
        }

        // Other images fade to transparent at 2 per second while the current one fades in at 1 per
        // second.
        for (int i =0;i < LocList.Length; i++)
        {
            if (i != currentLoc)
            {
                LocList[i].Image.color = new Color(LocList[i].Image.color.r, LocList[i].Image.color.g, LocList[i].Image.color.b, Mathf.MoveTowards(LocList[i].Image.color.a, 0, 2 * Time.deltaTime));
            }
            
        }

        LocList[currentLoc].Image.color = new Color(LocList[currentLoc].Image.color.r, LocList[currentLoc].Image.color.g, LocList[currentLoc].Image.color.b, Mathf.MoveTowards(LocList[currentLoc].Image.color.a, 1, Time.deltaTime));

        if (musicFade)
        {
            sound.volume = Mathf.MoveTowards(sound.volume, 0, 1 * Time.deltaTime);
            // Starting from volume 1, the level loads after about 0.9 seconds, once volume drops
            // under 0.1.
            if (sound.volume < 0.1f)
            {
                PlayerPrefs.SetString("LevelForLoad", LocList[currentLoc].nameLevel);

                SceneManager.LoadScene("Splash");

                musicFade = false;
            }
        }


        // The key is deleted after one refresh, so this work does not repeat every frame.
        if (PlayerPrefs.HasKey("CompletePurchase") && PlayerPrefs.HasKey("Open_" + LocList[currentLoc].nameLevel))
        {
            CheckOpenedLocation();
            this.ChangeWindow(currentLoc);

            PlayerPrefs.DeleteKey("CompletePurchase");
        }
    }
}
