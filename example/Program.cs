// The host's part, in order: the engine starts the game and loads a level, the scene's objects
// are built, and the player rides one line and reaches the finish. Everything printed is what the
// game's own classes computed.
using System;
using System.IO;
using UnityEngine;

Application.persistentDataPath = Directory.CreateTempSubdirectory("bmx-example").FullName;
Player.check();

Level level = new Level("Level_01");
Engine.Frames(10);

Input.heldKeys.Add(KeyCode.F);
Engine.Frames(20);
Input.heldKeys.Clear();
Console.WriteLine("Charged on the ground: " + level.check.text[0].text);

level.cont.num_trick = level.cont.jPositionTrick = 4;
level.TakeOff();
Engine.Frames(5);
level.cont.num_trick = level.cont.jPositionTrick = 0;
Engine.Frames(60);
Console.WriteLine("In the air: " + level.score.text.text.Replace(" \n", ", ") + level.score.scre.text);

level.Ground(true);
Engine.Frames(2);
Console.WriteLine("Line closed: " + level.score.lineName[0] + "= " + Mathf.Floor(level.score.line[0]) + ", best line " + Mathf.Floor(level.score.bestScore) + ", crashed " + level.cont.dead.death);

level.cont.trigger = 3;
Engine.Frames(2);
for (int i = 0; i < 4; i++)
	Console.WriteLine("Mission " + i + ": " + level.mission.text[i].text + (level.mission.completedMission[i] ? " [done]" : " [open]"));
Console.WriteLine("Saved: GamePlayed " + PlayerPrefs.GetInt("GamePlayed") + ", Stats total " + Stats.totalScore + ", best " + Stats.bestScore
	+ ", CompleteMission_1_Level_01 " + PlayerPrefs.GetInt("CompleteMission_1_Level_01"));
