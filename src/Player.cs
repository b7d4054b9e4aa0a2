/*
 * Keeps the player's profile (login, rating, cash, gold and owned article ids) in static fields
 * and persists it as one encrypted XML line in player.wl under the persistent data path. Per-bike
 * strength, worn gear and counters live in PlayerPrefs. check must run first: it fills the rank
 * table, then either loads player.wl or creates a default profile, migrating cash, gold and
 * articles from an older player.kod if one is present. Each purchase, new article, rating or
 * strength change calls updateConfig, which rewrites the whole file and adds elapsed time to the
 * played-time counter.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Analytics;
using UnityScript.Lang;

[Serializable]
public class Player : MonoBehaviour
{
    [NonSerialized]
    public static string accountError = string.Empty;

    [NonSerialized]
    public static string login;

    [NonSerialized]
    public static float actutalVersion;

    [NonSerialized]
    public static string id;

    [NonSerialized]
    public static int raiting;

    [NonSerialized]
    public static int cash;

    [NonSerialized]
    public static int gold;

    [NonSerialized]
    public static string VIP;

    [NonSerialized]
    public static int deltaGoldAds;

    [NonSerialized]
    public static bool isSet;

    [NonSerialized]
    public static bool isReg;

    [NonSerialized]
    public static string errMsg;

    [NonSerialized]
    public static int deltaAds;

    [NonSerialized]
    public static string gpLink;

    /// <summary>
    /// Owned article ids as strings. getStringBArticle and setStringBArticle convert the list to
    /// and from the "|"-separated form used in the save file.
    /// </summary>
    [NonSerialized]
    public static UnityScript.Lang.Array bArticle = new UnityScript.Lang.Array();

    [NonSerialized]
    public static int place;

    [NonSerialized]
    public static string iap_cash_tent;

    [NonSerialized]
    public static string iap_cash_oht;

    [NonSerialized]
    public static string iap_gold_ohat;

    [NonSerialized]
    public static string iap_gold_otath;

    [NonSerialized]
    public static string iap_cash_ft;

    [NonSerialized]
    public static string iap_gold_f;

    [NonSerialized]
    public static string iap_cash_fht;

    [NonSerialized]
    public static string iap_gold_fh;

    [NonSerialized]
    public static string iap_noads;

    [NonSerialized]
    public static string iap_doublecash;

    [NonSerialized]
    public static string iap_norepair;

    [NonSerialized]
    public static string iap_openallmaps;

    [NonSerialized]
    public static string iap_bmxtwentyfour;

    /// <summary>
    /// Maps each rank name to its rating threshold, filled by setRanksArray. getRank treats each
    /// value as the upper bound of that rank.
    /// </summary>
    [NonSerialized]
    private static Hashtable ranks = new Hashtable();

    /// <summary>
    /// Lower bound of the rank last returned by getRank, read by getDeltaRank.
    /// </summary>
    [NonSerialized]
    private static int oldRankValue;

    /// <summary>
    /// Set only when check creates a new profile. When true, LoadConfig leaves cash, gold and
    /// articles as they were migrated from player.kod.
    /// </summary>
    [NonSerialized]
    private static bool hasOldConfig;

    public static void check()
    {
        // The rank table must be filled before getRank, which is called below for a new profile.
        setRanksArray();
        Debug.Log("check open");
        if (!checkPlayerConfig())
        {
            // Migration reads cash, gold and articles into the static fields, so the new-user
            // defaults below skip them.
            hasOldConfig = checkOldConfig();
            Debug.Log("new config");
            if (!hasOldConfig)
            {
                PlayerPrefs.SetInt("new user", 1);
                PlayerPrefs.SetInt("Bike", 1);
            }
            login = "Rider";
            raiting = 0;
            id = "0";
            // Default articles are appended with Add rather than addBArticle, so no duplicate
            // check runs and no analytics event is sent.
            bArticle.Add("10");
            bArticle.Add("1001");
            bArticle.Add("51");
            PlayerPrefs.SetString("tshirt", Crypt.Encrypt("tshirt_black"));
            bArticle.Add("61");
            PlayerPrefs.SetString("TypeHelmet", "fullhelmet");
            PlayerPrefs.SetString("helmet", Crypt.Encrypt("helmet_black"));
            bArticle.Add("91");
            PlayerPrefs.SetString("shoes", Crypt.Encrypt("shoes_black"));
            if (!hasOldConfig)
            {
                // Starting cash comes from the A/B test value "StartCash", or 5000 when none is
                // set.
                cash = ABTestingWrapper.GetInt("StartCash", 5000);
                gold = 5;
            }
            // Writes the new profile to player.wl before the rank is read.
            updateConfig();
            PlayerPrefs.SetString("OldRang", getRank());
            PlayerPrefs.SetInt("DontSendRaiting", 0);
        }
        else
        {
            Debug.Log("have config");
            LoadConfig();
            // An existing profile is given article 610 and the default full-face helmet once;
            // addBArticle also saves.
            if (!checkBArticle("610"))
            {
                addBArticle("610");
                PlayerPrefs.SetString("TypeHelmet", "fullhelmet");
                PlayerPrefs.SetString("helmet", Crypt.Encrypt("fullface_default"));
            }
        }
    }

    private static void LoadConfig()
    {
        // Lines are joined with no separator before decrypting, since updateConfig writes the file
        // as one line.
        string[] data = File.ReadAllLines(Application.persistentDataPath + "/player.wl");
        string encrypted = string.Empty;
        for (int counter = 0; counter < data.Length; counter++)
        {
            encrypted = encrypted + data[counter];
        }
        Debug.Log("path config " + Application.persistentDataPath);
        XMLParse parse = new XMLParse();
        Debug.Log(encrypted);
        parse.setXml(Crypt.Decrypt(encrypted));
        login = parse.getValue("/data/LOGIN");
        raiting = UnityBuiltins.parseInt(parse.getValue("/data/RAITING"));
        // Mirrors the rating into PlayerPrefs "Raiting".
        PlayerPrefs.SetInt("Raiting", raiting);
        if (!hasOldConfig)
        {
            gold = UnityBuiltins.parseInt(parse.getValue("/data/countGolden"));
            cash = UnityBuiltins.parseInt(parse.getValue("/data/countMoney"));
            setStringBArticle(parse.getValue("/data/barticle"));
        }
        id = parse.getValue("/data/id");
        Debug.Log("ID " + id);
        if (!PlayerPrefs.HasKey("BIKE_7"))
        {
            // A profile saved before bike 7 had a strength entry gets it seeded at 100.
            PlayerPrefs.SetString("BIKE_7", Crypt.Encrypt("100"));
        }
        isSet = true;
    }

    private static bool checkPlayerConfig()
    {
        // A profile counts as existing only if player.wl is present.
        return File.Exists(Application.persistentDataPath + "/player.wl");
    }

    private static bool checkOldConfig()
    {
        bool found;
        if (!File.Exists(Application.persistentDataPath + "/player.kod"))
        {
            found = false;
        }
        else
        {
            string[] data = File.ReadAllLines(Application.persistentDataPath + "/player.kod");
            string encrypted = string.Empty;
            for (int counter = 0; counter < data.Length; counter++)
            {
                encrypted = encrypted + data[counter];
            }
            XMLParse parse = new XMLParse();
            parse.setXml(Crypt.Decrypt(encrypted));
            cash = UnityBuiltins.parseInt(parse.getValue("/data/countMoney"));
            gold = UnityBuiltins.parseInt(parse.getValue("/data/countGolden"));
            setStringBArticle(parse.getValue("/data/barticle"));
            // The old file is removed after migration, so it is imported only once.
            File.Delete(Application.persistentDataPath + "/player.kod");
            found = true;
        }
        return found;
    }

    private static void updateConfig()
    {
        // An empty login means the profile was never read, so it is loaded from player.wl before
        // being overwritten.
        if (login == string.Empty)
        {
            LoadConfig();
        }
        string[] data = new string[1];
        // BIKE_n keys hold each bike's encrypted strength. When BIKE_2 is missing, all of BIKE_1
        // to BIKE_7 start at "100".
        if (!PlayerPrefs.HasKey("BIKE_2"))
        {
            for (int index = 1; index < 8; index++)
            {
                PlayerPrefs.SetString("BIKE_" + index, Crypt.Encrypt("100"));
            }
        }
        if (!PlayerPrefs.HasKey("BIKE_7"))
        {
            PlayerPrefs.SetString("BIKE_7", Crypt.Encrypt("100"));
        }
        // The login is XML-escaped because players can choose it; the other fields are numbers or
        // fixed strings.
        data[0] = Crypt.Encrypt("<?xml version='1.0'?><data><LOGIN>" + System.Security.SecurityElement.Escape(login) + "</LOGIN><RAITING>" + raiting + "</RAITING><id>" + id + "</id><countMoney>" + cash + "</countMoney><countGolden>" + gold + "</countGolden><barticle>" + getStringBArticle() + "</barticle><vip>" + VIP + "</vip></data>");
        File.WriteAllLines(Application.persistentDataPath + "/player.wl", data);
        // Each save also advances the played-time counter.
        updateTimePlayed();
    }

    public static bool buyItemByCash(int price)
    {
        bool result;
        // A purchase succeeds only if the balance stays non-negative. Otherwise the NoMoney flag
        // is set in PlayerPrefs.
        if (cash - price >= 0)
        {
            cash -= price;
            if (price > 0)
            {
                // A positive price earns one rating point per 10 spent; for example, 250 gives 25.
                addRaiting(price / 10);
            }
            else if (PlayerPrefs.HasKey("DoubleCash") && Crypt.Decrypt(PlayerPrefs.GetString("DoubleCash")) == "yes")
            {
                // A zero or negative price credits the player. With DoubleCash decrypting to
                // "yes", the credit is applied twice, so a price of -100 adds 200.
                cash -= price;
            }
            Debug.Log("buyItemByCash " + price);
            updateConfig();
            result = true;
        }
        else
        {
            PlayerPrefs.SetInt("NoMoney", 1);
            result = false;
        }
        return result;
    }

    public static string getStringBArticle()
    {
        string articles = string.Empty;
        if (bArticle.length > 0)
        {
            // The first element is coerced to string so the result starts with it. Later empty
            // entries are skipped, so ["10", "", "51"] gives "10|51".
            object first = bArticle[0];
            if (!(first is string))
            {
                first = RuntimeServices.Coerce(first, typeof(string));
            }
            articles = (string)first;
            for (int i = 1; i < bArticle.length; i++)
            {
                if (!RuntimeServices.EqualityOperator(bArticle[i], string.Empty))
                {
                    articles = articles + "|" + bArticle[i];
                }
            }
        }
        return articles;
    }

    public static bool addBArticle(string article)
    {
        bool result;
        if (!checkBArticle(article))
        {
            bArticle.Add(article);
            // Each new article logs an analytics event keyed by its id, with the total playing
            // time as its value.
            Analytics.CustomEvent("Shop Items", new Dictionary<string, object>()
            {
                {
                    "Article #" + article,
                    PlayerPrefs.GetFloat("PlayingTime")
                }
            });
            updateConfig();
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    public static void setStringBArticle(string articles)
    {
        // Appends to the existing list without clearing it. Empty pieces are dropped, so "10||51"
        // adds 10 and 51.
        string[] content = articles.Split(new string[1] { "|" }, StringSplitOptions.None);
        for (int i = 0; i < content.Length; i++)
        {
            if (content[i] != string.Empty)
                bArticle.Add(content[i]);
        }
    }

    public static bool checkBArticle(string article)
    {
        for (int i = 0; i < bArticle.length; i++)
        {
            // Matching uses the runtime equality operator over the stored objects.
            if (RuntimeServices.EqualityOperator(bArticle[i], article))
            {
                return true;
            }
        }
        return false;
    }

    public static bool buyItemByGold(int price)
    {
        bool result;
        // Same rule as buyItemByCash, but with no rating gain and no doubling.
        if (gold - price >= 0)
        {
            gold -= price;
            updateConfig();
            result = true;
        }
        else
        {
            PlayerPrefs.SetInt("NoMoney", 1);
            result = false;
        }
        return result;
    }

    public static void changeBikeStatus(int value)
    {
        // The remote setting BikeRepair, default true, turns wear on or off. When it is off
        // nothing changes here and GetCurrentStrength reports 100.
        if (RemoteSettings.GetBool("BikeRepair", true))
        {
            int cb = PlayerPrefs.GetInt("Bike");
            // Strength is clamped at zero: 30 minus 50 stores "0", while 80 minus 30 stores "50".
            if (UnityBuiltins.parseInt(Crypt.Decrypt(PlayerPrefs.GetString("BIKE_" + cb))) - value <= 0)
            {
                PlayerPrefs.SetString("BIKE_" + cb, Crypt.Encrypt("0"));
            }
            else
            {
                PlayerPrefs.SetString("BIKE_" + cb, Crypt.Encrypt((UnityBuiltins.parseInt(Crypt.Decrypt(PlayerPrefs.GetString("BIKE_" + cb))) - value) + string.Empty));
            }
            updateConfig();
        }
    }

    public static int GetCurrentStrength()
    {
        // Reads the encrypted strength of the bike selected by PlayerPrefs "Bike".
        return RemoteSettings.GetBool("BikeRepair", true) ? (UnityBuiltins.parseInt(Crypt.Decrypt(PlayerPrefs.GetString("BIKE_" + PlayerPrefs.GetInt("Bike"))))) : 100;
    }

    public static void addRaiting(int value)
    {
        raiting += value;
        // The presence of the DoubleRaiting key alone doubles the gain. UpdateRaiting receives the
        // effective amount, so 5 becomes 10.
        if (PlayerPrefs.HasKey("DoubleRaiting"))
        {
            raiting += value;
            value += value;
        }
        PlayerPrefs.SetInt("UpdateRaiting", value);
        updateConfig();
        updateRaiting(value);
    }

    public static string getRank()
    {
        string result;
        // Thresholds are checked in ascending order. A rating of 20000 is under 32000, so the
        // result is "Beginner" with lower bound 8000. At 1000000 or more the result is "Legend"
        // and oldRankValue is left unchanged.
        if (raiting < Convert.ToInt32(ranks["Noob"]))
        {
            oldRankValue = 0;
            result = "Noob";
        }
        else if (raiting < Convert.ToInt32(ranks["Beginner"]))
        {
            oldRankValue = Convert.ToInt32(ranks["Noob"]);
            result = "Beginner";
        }
        else if (raiting < Convert.ToInt32(ranks["Junior"]))
        {
            oldRankValue = Convert.ToInt32(ranks["Beginner"]);
            result = "Junior";
        }
        else if (raiting < Convert.ToInt32(ranks["Pre-Intermediate"]))
        {
            oldRankValue = Convert.ToInt32(ranks["Junior"]);
            result = "Pre-Intermediate";
        }
        else if (raiting < Convert.ToInt32(ranks["Amateur"]))
        {
            oldRankValue = Convert.ToInt32(ranks["Pre-Intermediate"]);
            result = "Amateur";
        }
        else if (raiting < Convert.ToInt32(ranks["Intermediate"]))
        {
            oldRankValue = Convert.ToInt32(ranks["Amateur"]);
            result = "Intermediate";
        }
        else if (raiting < Convert.ToInt32(ranks["Advanced"]))
        {
            oldRankValue = Convert.ToInt32(ranks["Intermediate"]);
            result = "Advanced";
        }
        else if (raiting < Convert.ToInt32(ranks["Semi-pro"]))
        {
            oldRankValue = Convert.ToInt32(ranks["Advanced"]);
            result = "Semi-pro";
        }
        else if (raiting < Convert.ToInt32(ranks["Professional"]))
        {
            oldRankValue = Convert.ToInt32(ranks["Semi-pro"]);
            result = "Professional";
        }
        else
        {
            result = "Legend";
        }
        return result;
    }

    private static void setRanksArray()
    {
        ranks["Noob"] = 8000;
        ranks["Beginner"] = 32000;
        ranks["Junior"] = 96000;
        ranks["Pre-Intermediate"] = 200000;
        ranks["Amateur"] = 350000;
        ranks["Intermediate"] = 500000;
        ranks["Advanced"] = 650000;
        ranks["Semi-pro"] = 850000;
        ranks["Professional"] = 1000000;
        ranks["Legend"] = 0;
    }

    public static float getDeltaRank()
    {
        // Gives the fraction of the way through the current rank: a rating of 20000 gives (20000 -
        // 8000) / (32000 - 8000) = 0.5. The float divisor keeps the division fractional.
        return (raiting - oldRankValue) / (UnityBuiltins.parseFloat(Convert.ToInt32(ranks[getRank()])) - oldRankValue);
    }

    public static void isVIP(int value)
    {
        if (value == 1)
        {
            // Stored as text because updateConfig writes it into the vip element.
            VIP = "true";
        }
        else
        {
            VIP = "false";
        }
    }

    /// <summary>
    /// Coroutine: it must be run with StartCoroutine, and it waits for Server.Send before reading
    /// the shared Server.file.
    /// </summary>
    public static IEnumerator changePlayerlogin(string login)
    {
        accountError = string.Empty;
        XMLParse xml = new XMLParse();
        yield return Server.Send("/v1/users/update/" + WWW.EscapeURL(id) + "?login=" + WWW.EscapeURL(login) + string.Empty);
        string data = Server.file.text;
        Debug.Log(id);
        xml.setXml(data);
        // ERR:001 in response/login makes accountError carry the message, and the local login
        // stays unchanged.
        if (xml.getValue("/response/login") == "ERR:001")
        {
            accountError = "Login is used";
        }
        else
        {
            accountError = string.Empty;
            // The parameter shadows the static field, so the qualified name is needed to store the
            // new login.
            Player.login = login;
            updateConfig();
        }
    }

    public static void updateRaiting(int value)
    {
        updateTimePlayed();
    }

    public static void updateTimePlayed()
    {
        // Adds the time since the last marker to PlayingTime and moves the marker. With a total of
        // 100, a marker of 40 and Time.time of 70, the total becomes 130 and the marker 70.
        PlayerPrefs.SetFloat("PlayingTime", PlayerPrefs.GetFloat("PlayingTime") + Time.time - PlayerPrefs.GetFloat("DefPlayingTime"));
        PlayerPrefs.SetFloat("DefPlayingTime", Time.time);
    }

    public static void setPlayerPlace()
    {
    }
}
