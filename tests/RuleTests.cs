/*
 * Each test loads a scene through the Game helpers, drives play with Program stays, enters and
 * taps, advances time with Engine.Run, then checks visible objects, PlayerPrefs, vehicle
 * constraints and Time.timeScale. The level index picks the mission type as index % 3, so type 0
 * shows fire, type 1 shows victims and type 2 shows riots. Vehicle freezing and the timer are
 * traced in seconds.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The rules the jobs rest on: unlocking, mission types, the pickup count, how a level ends, the
/// saved sound states and the menu after a completed level.
/// </summary>
public class RuleTests
{
    [Fact]
    public void OnlyFinishingTheNewestUnlockedLevelRaisesLevelNum()
    {
        // Index 1 is level number 2, so a saved levelNum of 2 means it is the newest unlocked
        // level and finishing it raises levelNum to 3.
        Game.Load("GamePlay", 1);
        PlayerPrefs.SetInt("levelNum", 2);
        Game.PickUpAndDrop();
        Assert.Equal(3, PlayerPrefs.GetInt("levelNum"));

        // Replaying the same level when levelNum is already 3 must leave levelNum unchanged.
        Game.Load("GamePlay", 1);
        PlayerPrefs.SetInt("levelNum", 3);
        Game.PickUpAndDrop();
        Assert.Equal(3, PlayerPrefs.GetInt("levelNum"));
    }

    [Fact]
    public void EveryLevelRunsTheMissionOfItsType()
    {
        for (int level = 0; level < 30; level++)
        {
            // For example, level 4 gives type 1, which must show Pick_level_5, Player_1, the
            // victims and the second instruction panel instead of PlayPanel.
            int type = level % 3;
            Game.Load("GamePlay", level);
            Assert.Equal(new[] { "Pick_level_" + (level + 1) }, Game.ShownStartingWith("Pick_level_"));
            Assert.Equal(new[] { "Player_" + type }, Game.ShownStartingWith("Player_"));
            Assert.Equal(type == 1, Game.Shown("Victums"));
            Assert.Equal(type == 1, Game.Shown("Instruction_Panel_2"));
            Assert.Equal(type != 1, Game.Shown("PlayPanel"));

            // A 2.04 s stay is long enough to trigger the pickup, which hides the pick marker and
            // shows the type's scene objects.
            Program.Stay("PickPassenger", 2.04f);
            Assert.Empty(Game.ShownStartingWith("Pick_level_"));
            Assert.Equal(type == 0, Game.Shown("Fire"));
            Assert.Equal(type == 1, Game.Shown("Ambulance_Staff"));
            Assert.Equal(type == 2, Game.Shown("Roits"));
            string drop = Assert.Single(Game.ShownStartingWith("Drop_Point_"));
            // Only type 1 has its own drop point, and the theory below lists several of them.
            // Types 0 and 2 always use Drop_Point_20.
            Assert.Equal(type != 1, drop == "Drop_Point_20");

            Program.Enter("DropPassenger");
            Assert.Equal(type == 0, Game.Shown("WaterFall"));
            Assert.Equal(type == 1, Game.Shown("LevelCompletePanel"));
            Assert.Equal(type == 2, Game.Shown("Good_job_Panel"));
        }
    }

    /// <summary>
    /// Levels 7, 4 and 1 are all type 1 (index % 3 == 1), so each case checks a victim level's own
    /// drop point.
    /// </summary>
    [Theory]
    [InlineData(7, "Drop_Point_1")]
    [InlineData(4, "Drop_Point_2")]
    [InlineData(1, "Drop_Point_12")]
    public void VictimPickupShowsTheLevelsDropPointAndFreesTheVehicleAfterFiveSeconds(int level, string drop)
    {
        Game.Load("GamePlay", level);
        Program.Stay("PickPassenger", 2.04f);
        Assert.Equal(new[] { drop }, Game.ShownStartingWith("Drop_Point_"));
        Assert.Equal(RigidbodyConstraints.FreezePosition, Game.Vehicle);
        // The vehicle stays frozen until 5 s after the pickup. At 4.98 s the staff are still
        // shown, and at 5.00 s they are gone and movement is free.
        Engine.Run(4.98f);
        Assert.True(Game.Shown("Ambulance_Staff"));
        Engine.Run(0.02f);
        Assert.False(Game.Shown("Ambulance_Staff"));
        Assert.False(Game.Shown("Victums"));
        Assert.Equal(RigidbodyConstraints.None, Game.Vehicle);

        Program.Enter("DropPassenger");
        Assert.True(Game.Shown("LevelCompletePanel"));
        Assert.False(Game.Shown("PlayPanel"));
        Assert.Equal(RigidbodyConstraints.FreezePosition, Game.Vehicle);
        // Victim levels set timeScale to 0.00001. The riot test below expects 0.0001.
        Assert.Equal(0.00001f, Time.timeScale);
    }

    [Fact]
    public void RiotBriefsForThreeSecondsAndCompletesFiveSecondsAfterTheDrop()
    {
        Game.Load("GamePlay", 2);
        Program.Stay("PickPassenger", 2.04f);
        Assert.True(Game.Shown("Instruction_Panel_3"));
        Assert.False(Game.Shown("PlayPanel"));
        // The riot briefing panel replaces PlayPanel for exactly 3 s.
        Engine.Run(3);
        Assert.False(Game.Shown("Instruction_Panel_3"));
        Assert.True(Game.Shown("PlayPanel"));
        Assert.Equal(RigidbodyConstraints.None, Game.Vehicle);

        Program.Enter("DropPassenger");
        Assert.False(Game.Shown("Roits"));
        Assert.Equal(RigidbodyConstraints.FreezePosition, Game.Vehicle);
        // After the drop, the riot level waits 5 s before showing LevelCompletePanel and setting
        // NextLevel.
        Engine.Run(4.98f);
        Assert.False(Game.Shown("LevelCompletePanel"));
        Engine.Run(0.02f);
        Assert.True(Game.Shown("LevelCompletePanel"));
        Assert.False(Game.Shown("Good_job_Panel"));
        Assert.False(Game.Shown("PlayPanel"));
        Assert.True(GamePlay.NextLevel);
        Assert.Equal(0.0001f, Time.timeScale);
    }

    [Fact]
    public void PickupHappensOnThe102ndStayAndNotThe101st()
    {
        Game.Load("GamePlay", 0);
        // At the 0.02 s step implied by the test name, 2.02 s is 101 stays and leaves the marker.
        // One more stay makes 102 and picks up.
        Program.Stay("PickPassenger", 2.02f);
        Assert.True(Game.Shown("Pick_level_1"));
        Program.Stay("PickPassenger", 0.02f);
        Assert.False(Game.Shown("Pick_level_1"));
    }

    [Fact]
    public void TheTimerFailsTheLevelAtZero()
    {
        Game.Load("GamePlay", 1);
        // Level 1 starts at 60 s. It fails only when the timer text reaches "0", and that pauses
        // audio and sets timeScale to 0.
        Engine.Run(59.98f);
        Assert.False(Game.Shown("LevelFailPanel"));
        Engine.Run(0.02f);
        Assert.Equal("0", Game.Get<GamePlay>().TimeText.text);
        Assert.True(Game.Shown("LevelFailPanel"));
        Assert.False(Game.Shown("PlayPanel"));
        Assert.True(AudioListener.pause);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void CompletionRunsOnceWhenTheDropPointIsEnteredTwice()
    {
        Game.Load("GamePlay", 1);
        string printed = Game.Printed(() =>
        {
            Game.PickUpAndDrop();
            Program.Enter("DropPassenger");
        });
        // A second entry to the drop point must not print the completion message again.
        Assert.Single(Regex.Matches(printed, "Level Completed Panel Showed"));
    }

    [Theory]
    [InlineData(2, 0f)]
    [InlineData(0, float.NaN)]
    public void SoundOnOrUnsavedKeepsTheButtonOnAndTheFirstTapMutes(int saved, float music)
    {
        Game.Load("Main");
        PlayerPrefs.SetInt("Sound", saved);
        SceneManager.LoadScene("Main");
        Assert.Equal("SoundOn", JobTests.SoundSprite());
        Assert.Equal(music, JobTests.Music());
        Program.Tap("musicOnff");
        Assert.Equal("SoundOff", JobTests.SoundSprite());
        Assert.Equal(-80, JobTests.Music());
    }

    [Fact]
    public void MainOpenedAfterACompletedLevelShowsLevelSelection()
    {
        Game.Load("GamePlay", 1);
        Game.PickUpAndDrop();
        // After a completed level, Main must open on level selection with timeScale reset to 1.
        Program.Tap("OnNextLevelClick");
        Assert.Equal("Main", Game.Scene);
        Assert.True(Game.Shown("LevelSelectionPanel"));
        Assert.False(Game.Shown("MainMenuPanel"));
        Assert.Equal(1, Time.timeScale);
    }
}
