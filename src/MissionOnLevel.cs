/*
 * Shows and regenerates a location's four active missions. Mission data comes from an XML file in
 * StreamingAssets chosen by locationName, and progress comes from PlayerPrefs: a per-location tier
 * picks which group of four missions is loaded, and a per-mission flag marks each one done.
 * loadMission fills curMission and completedMission, SumCompleted turns them into UI text and
 * raises the tier once all four are done, and VisibleCompleted copies the flags onto the
 * checkboxes. Generate later replaces done missions with random ones whose difficulty follows the
 * player's rating.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

/**
*	This class generates and supports MissionsOnLevel
**/

[System.Serializable]
public class MissionOnLevel : MonoBehaviour
{

	/// <summary>
	/// Part of the mission file name and of every PlayerPrefs key used here, so each location keeps
	/// separate progress.
	/// </summary>
	public string locationName = "";
	/**
	* For what level to load a mission, you need to enter the name of the location parting ("Knutendorf")
	* The names are:
	* Knutendorf
	* Kreschatik
	* Londshaft
	* Danang
	* Londonay
	* Racetrack
	* powerline
	* powerlineWinter
	* nightCity
	* cityscape
	* mining
	* unitiki
	* slidefactory
	**/

	[Space(10)]
	public Text[] text;
	/// <summary>
	/// text, checkBox, completedMission and curMission are indexed by the same slot; the tier maths
	/// and the sumCompleted == 4 checks assume four slots.
	/// </summary>
	public GameObject[] checkBox;
	public bool[] completedMission;
	private int sumCompleted;
	private int maxBestScore = 100;
	private int maxScore = 1000;
	/**
	* The complexity of the level changes depending on the number of completed levels
	**/
	public trickOnMission[] curMission;

	private int i;

	/// <summary>
	/// Scenes with a build index above 1 use their own scene name as the location; lower scenes
	/// rely on the inspector value or ChooseLocations.
	/// </summary>
	public virtual void Start () 
	{
		if(Application.loadedLevelName == "EditorPlay")
			return;
			
		if(Application.loadedLevel > 1)
			locationName = Application.loadedLevelName;

		loadMission();

		SumCompleted();
		
	}
	/// <summary>
	/// Unlike Start, lower-index scenes do not reload the file here; they only refresh labels and
	/// checkboxes from data already in memory.
	/// </summary>
	public virtual void OnEnable()
	{	
		if(Application.loadedLevelName == "EditorPlay")
		{
			return;
		}

		if(Application.loadedLevel >1)
		{
			locationName = Application.loadedLevelName;

			loadMission();

			SumCompleted();
		}
		else
		{
			SumCompleted();

			VisibleCompleted();
		}
	}
	/**
	*	Overloaded function for Start ()
	**/
	public virtual void ChooseLocations(string nameLoc)
	{
		// loadMission refreshes labels and checkboxes itself, so a menu needs no further call
		// after this.
		locationName = nameLoc;

		loadMission();
	}
	/**
	*	This function makes Missions live
	**/
	public virtual void Generate()
	{
		// SumCompleted runs first so the count and tier match the current flags; only when all
		// four slots are done does each get a new type and trick list, and GenerateMission clears
		// its flag.
		SumCompleted();

		if(sumCompleted == 4)
			for(var i = 0; i < completedMission.Length;i++)
				if(completedMission[i])
				{
					GenerateTypeMission(i);

					GenerateMission(i, Player.raiting);
				}
	}
	/**
	* Генерирует тип миссии
	**/
	public virtual void GenerateTypeMission(int t)
	{
		// Integer Random.Range excludes the upper bound, so this draw is 0 or 1.
		curMission[t].typeMission = Random.Range(0, 2);
		
		int sizeType1 = 0;
		int sizeType2 = 0;
		int sizeType3 = 0;

		// Types are counted by typeMission % 10, so a stored 11 counts as type 1.
		for(int i = 0; i < curMission.Length; i++)
		{
			if(curMission[i].typeMission % 10 == 1) sizeType1 ++;
			
			else if(curMission[i].typeMission % 10 == 2) sizeType2 ++;
			
			else if(curMission[i].typeMission % 10 == 3) sizeType3 ++;
		} 

		// If any type is held by more than one slot, this slot shifts: 1 to 0, 2 to 3, 3 to 0.
		// Example: types 1, 1, 0, 0 give sizeType1 = 2, so a slot t holding 1 becomes 0.
		if(sizeType1 > 1 || sizeType2 > 1 || sizeType3 > 1)
			switch (curMission[t].typeMission)
			{
				case 1: curMission[t].typeMission -= 1; break;

				case 2: curMission[t].typeMission += 1; break;

				case 3: curMission[t].typeMission = 0; break;
			}
			

		// A remaining 1 becomes 11; GenerateMission treats values above 10 as trick missions while
		// % 10 still reads 1, so that slot also gets a raised bestScore.
		if(curMission[t].typeMission == 1 && Random.Range(0,2) >= 0)
			curMission[t].typeMission += 10;
	}
	/**
	* Мы начинаем работать с XML файлом. Для начала считываем миссии из текущй локации.
	**/
	public virtual void loadMission()
	{		
		XMLParse XMLP = new XMLParse();

		string file;

		if(Application.isMobilePlatform)
			file = Application.streamingAssetsPath + "/Mission" + "/game" + locationName + ".kod";
		else
			file = "file://" + Application.streamingAssetsPath + "/Mission" + "/game" + locationName + ".kod";

		string fileText;

		WWW viewFile;

		viewFile = new WWW(file);

		while(!viewFile.isDone){}

		fileText = viewFile.text;

		XMLP.setXml(fileText);

		// Flags from an earlier load are cleared, so a tier is counted complete only from what
		// this load reads.
		completedMission = new bool[completedMission.Length];
						
		// The stored tier (0 to 2) selects missions tier*4 to tier*4+3, and subtracting tier*4
		// maps them to slots 0-3; tier 1 loads missions 4-7. The bound and offset re-read
		// PlayerPrefs each pass, so a tier raised by SumCompleted on the last slot carries the
		// loop into the next tier, starting again at slot 0.
		for(int i = PlayerPrefs.GetInt("LevelOnMission_" + locationName) * 4; i < PlayerPrefs.GetInt("LevelOnMission_" + locationName) * 4 + 4; i++)
		{
			if(PlayerPrefs.GetInt("CompleteMission_" + i +"_" + locationName) == 1)
				completedMission[i - PlayerPrefs.GetInt("LevelOnMission_" + locationName) * 4] = true;
			else
				completedMission[i - PlayerPrefs.GetInt("LevelOnMission_" + locationName) * 4] = false;
			// На данном этапе переменне и текст
			curMission[i - PlayerPrefs.GetInt("LevelOnMission_" + locationName) * 4].typeMission = int.Parse(XMLP.getValue("/settings/mission[@num=\"" + i + "\"]/typeMission"));
			
			// Tricks are stored '|'-separated: "3|16" sets trick[0] = 3 and trick[1] = 16; later
			// entries keep their earlier values.
			string s = XMLP.getValue("/settings/mission[@num=\"" + i + "\"]/tricks");
			
			curMission[i - PlayerPrefs.GetInt("LevelOnMission_" + locationName) * 4].nameTrick = XMLP.getValue("/settings/mission[@num=\"" + i + "\"]/nameTrick");
			
			curMission[i - PlayerPrefs.GetInt("LevelOnMission_" + locationName) * 4].bestScore = int.Parse(XMLP.getValue("/settings/mission[@num=\"" + i + "\"]/bestScore"));

			curMission[i - PlayerPrefs.GetInt("LevelOnMission_" + locationName) * 4].scoreOnLevel = int.Parse(XMLP.getValue("/settings/mission[@num=\"" + i + "\"]/scoreOnLevel"));
			
			string[] spl = s.Split('|');
			
			for(int j = 0; j < spl.Length; j++)
				curMission[i - PlayerPrefs.GetInt("LevelOnMission_" + locationName) * 4].trick[j] =  int.Parse(spl[j]);
			
			SumCompleted();
		}
		VisibleCompleted();
	}
	/**
	* Это совершенно примитивная система сложности.
	**/
	public virtual string getGenTrick(int level)
	{		
		// Builds a mission in slot 0, overwriting it, and encodes it in the file's format:
		// trick[0] always, then entries up to the first zero, so {3, 16, 0} gives "3|16".
		GenerateMission(0, level);
		
		string st = ""+curMission[0].trick[0];
		
		for(int i = 1; curMission[0].trick[i] != 0; i++)
			st += "|" + curMission[0].trick[i];
		
		return st;
	}
	public virtual void GenerateMission(int place, int level)
	{
		NullArray(place);
		
		int j = 0;
		
		int someTrick = 0;

		// Only types 0, 3 and values above 10 get new tricks; types 1 and 2 only have their target
		// raised below. Bands are checked in order, each bound exclusive except the last, which
		// includes 50.
		if(curMission[place].typeMission == 0 || curMission[place].typeMission > 10 || curMission[place].typeMission == 3)
		{
			if(level < 3)
			{
				// Below level 3, trick[0] is 0, 1 or 3 (a drawn 2 is remapped); only a 0 gets a
				// second trick, otherwise trick[1] stays 0.
				curMission[place].trick[0] = Random.Range(0, 3);
									
				if(curMission[place].trick[0] == 2) 
					curMission[place].trick[0] = 3;
								
				if(curMission[place].trick[0] == 0) 
				{
					someTrick = Random.Range(1, 7);
					
					// Draws 3, 4, 5 become 16, 10, 12, so the second trick is 1, 2, 16, 10, 12 or
					// 6.
					switch (someTrick)
					{
						case 3: someTrick = 16; break;

						case 4: someTrick = 10; break;

						case 5: someTrick = 12; break;
					}						
				}
								
				curMission[place].trick[j + 1] = someTrick;
							
			}
			else if(level < 6) 
			{
				curMission[place].trick[0] = Random.Range(0, 3);
									
				if(curMission[place].trick[0] == 2) 
					curMission[place].trick[0] = 3;
				
				// From level 3 to 5 the second trick is drawn whatever trick[0] is.
				someTrick = Random.Range(1, 7);
				
				switch (someTrick)
				{
					case 3: someTrick = 16; break;

					case 4: someTrick = 10; break;

					case 5: someTrick = 12; break;
				}		
								
				curMission[place].trick[j + 1] = someTrick;
			}
			else if(level < 10)
			{
				curMission[place].trick[0] = Random.Range( 0, 3);
				
				// A zero on the first draw is redrawn from 1-13; a zero on the second sets j to 2,
				// writing it into trick[3] and ending the loop with trick[2] still 0, so one extra
				// trick remains.
				for(j = 0; j < 2; j ++)
				{
					someTrick = Random.Range(0, 14);
								
					if(someTrick == 0 && j == 1)
						j = 2;

					else if(someTrick == 0)
						someTrick = Random.Range(1, 14);
			
					switch(someTrick)
					{
						case 1: someTrick = 15; break;

						case 8: someTrick = 16; break;

						case 9: someTrick = 21; break;

						case 13: someTrick = 12; break;
					}
						
					curMission[place].trick[j + 1] = someTrick;
				}
							
			} 

			else if(level < 15)
			{
				curMission[place].trick[0] = Random.Range(0, 3);
								
				// Levels 10-14 always get two extra tricks, as the draw starts at 1.
				for(j = 0; j < 2; j ++)
				{
					someTrick = Random.Range(1, 14);

					switch(someTrick)
					{
						case 1: someTrick = 15; break;

						case 8: someTrick = 16; break;

						case 9: someTrick = 21; break;

						case 13: someTrick = 12; break;
					}
						
					curMission[place].trick[j + 1] = someTrick;
				}
			}

			else if(level < 20)
			{
				// trick[0] widens to 0-6, with 5 becoming 7 and 6 becoming 30; a zero on the third
				// draw ends the list after two tricks.
				curMission[place].trick[0] = Random.Range( 0, 7);
					
				if(curMission[place].trick[0] == 5) 
					curMission[place].trick[0] = 7;
				
				if(curMission[place].trick[0] == 6) 
					curMission[place].trick[0] = 30;
					
				for(j = 0; j < 3; j ++)
				{
					someTrick = Random.Range(0, 15);
								
					if(someTrick == 0 && j > 1)
						j = 3;

					else if(someTrick == 0)
						someTrick = Random.Range(1, 15);
			
					switch(someTrick)
					{
						case 1:  someTrick = 13; break;

						case 8:  someTrick = 16; break;

						case 9:  someTrick = 21; break;
					}
						
					curMission[place].trick[j + 1] = someTrick;
				} 
							
			} 
			
			else if(level < 40)
			{
				curMission[place].trick[0] = Random.Range(1, 7);

				if(curMission[place].trick[0] == 5) 
					curMission[place].trick[0] = 7;
                
                if(curMission[place].trick[0] == 6) 
					curMission[place].trick[0] = 30;

                if(curMission[place].trick[0] == 6) 
					curMission[place].trick[0] = 30;
					
				for(j = 0; j < 3; j ++)
				{
					someTrick = Random.Range(0,16);
					
					if(someTrick == 0 && j == 2)
						j = 3;

					else if(someTrick == 0)
						someTrick = Random.Range(1, 16);

					// The switch runs before the check for 9, so a drawn 15 ends as 21 while a
					// drawn 9 ends as 15.
					switch(someTrick)
					{
						case 1: 
							someTrick = 13;
						break;

						case 8: 
							someTrick = 41;
						break;

						case 15: 
							someTrick = 21;
						break;
					}

					if(someTrick == 9)
						someTrick = 15;
						
					curMission[place].trick[j + 1] = someTrick;
				}
			}
			else if(level <= 50) 
			{
				curMission[place].trick[0] = Random.Range(1, 7);
					
				if(curMission[place].trick[0] == 5) 
					curMission[place].trick[0] = 7;
				
				if(curMission[place].trick[0] == 6) 
					curMission[place].trick[0] = 30;
				
				if(curMission[place].trick[0] == 6) 
					curMission[place].trick[0] = 30;

                else if(curMission[place].trick[0] == 8) 
					curMission[place].trick[0] = 20;

                else if(curMission[place].trick[0] == 9) 
					curMission[place].trick[0] = 40;

				// Levels 40-50 always get three extra tricks, as the draw starts at 1.
				for(j = 0; j < 3; j ++)
				{
					someTrick = Random.Range(1, 16);
					
					switch(someTrick)
					{
						case 1: 
							someTrick = 13;
						break;

						case 8: 
							someTrick = 41;
						break;

						case 15: 
							someTrick = 21;
						break;
					}

					if(someTrick == 9) 
						someTrick = 15;

					curMission[place].trick[j + 1] = someTrick;
				}
			}
			// A mission with neither a first nor a second trick is regenerated recursively at the
			// same level.
			if(curMission[place].trick[0] == 0 && curMission[place].trick[1] == 0) 
				GenerateMission(place, level);
		}

		// Targets rise by a fixed step and are copied to every slot: bestScore 100 becomes 125
		// everywhere, scoreOnLevel 1000 becomes 1200.
		if(curMission[place].typeMission % 10 == 1)
		{
			curMission[place].bestScore += 25;
				
			for(int i = 0; i < curMission.Length; i ++)
			{
				curMission[i].bestScore = curMission[place].bestScore;
			}
		}
		else if(curMission[place].typeMission % 10 == 2)
		{
			curMission[place].scoreOnLevel += 200;
				
			for(int te = 0; te < curMission.Length; te ++)
			{
				curMission[te].scoreOnLevel = curMission[place].scoreOnLevel;
			}
		}
		// The flag is cleared in memory only; PlayerPrefs is not written here.
		completedMission[place] = false;
		
		Debug.Log(curMission[place].trick[0] + " " + curMission[place].trick[1] + " " + curMission[place].trick[2]);
	}
	 
	/**
	* По числу тут же даёт правильное название
	**/
	public virtual string Named(int d)
	{
		// The tricks pass through NameTrick's static fields, so the result must be read before
		// another call overwrites them.
		for(int i =0; i<10;i++)
			NameTrick.trick[i] = curMission[d].trick[i];

		NameTrick.NamedTrick();

		curMission[d].nameTrick = NameTrick.namedTricks;
		
		// Results longer than two characters lose their last two, so 12 characters become 10;
		// originalNameTrick keeps the untrimmed string in lower case.
		if(NameTrick.namedTricks.Length - 2 > 0)
			curMission[d].nameTrick = NameTrick.namedTricks.Remove(NameTrick.namedTricks.Length - 2);
		
		curMission[d].originalNameTrick = NameTrick.namedTricks.ToLower();

		return curMission[d].nameTrick;
	}
	/**
	* 	Подсчитывает сложность тренировки основываясь на количестве пройденных ранее тренировок
	**/
	public virtual void SumCompleted()
	{
		// Besides counting, this relabels each slot by type: 0 uses the trick name, 1 and 2 build
		// localized text around bestScore or scoreOnLevel, and 3 has no case, so its label keeps
		// its old text.
		sumCompleted = 0;

		for(var i =0; i < completedMission.Length; i++)
		{			
			if(completedMission[i] == true) sumCompleted ++;
			
			switch (curMission[i].typeMission % 10) 
			{
				case 0: text[i].text = Named(i); break;
				
				case 1: text[i].text = LanguageManager.Instance.GetTextValue("Mission.DoA") + curMission[i].bestScore + LanguageManager.Instance.GetTextValue("Mission.PointTrick"); break;
				
				case 2: text[i].text = LanguageManager.Instance.GetTextValue("Mission.Score") + curMission[i].scoreOnLevel + LanguageManager.Instance.GetTextValue("Mission.Points"); break;
			}
						
			curMission[i].nameTrick = text[i].text;
		}

		// Each call that finds all four done raises the stored tier by one, capped at 2, so later
		// loads read the next four missions.
		if(sumCompleted == 4 && PlayerPrefs.GetInt("LevelOnMission_" + locationName) < 2)
			PlayerPrefs.SetInt("LevelOnMission_" + locationName, PlayerPrefs.GetInt("LevelOnMission_" + locationName) + 1);
		
	}
	/**
	*	This function hides checkBox, if he is not taken
	**/
	public virtual void VisibleCompleted()
	{
		// Runs only when more than one checkbox is assigned; each checkbox is shown for a done
		// slot and hidden otherwise.
		if(checkBox.Length > 1)
		{
			for(int i =0; i < completedMission.Length; i++)
			{
				if(!completedMission[i])
					checkBox[i].SetActive(false);
				else
					checkBox[i].SetActive(true);
			}
		}
	}
	/**
	* zeroing an array
	**/
	public virtual void NullArray (int d)
	{
		// Each trick array must hold at least ten entries.
		for(int i = 0; i<10; i++)
			curMission[d].trick[i] = 0;
	}
}
