/*
 * Checks the start-up path and the main menu. The save is read into the Forever object's
 * MainMenyScr, a missing hero.xml reports an error and falls back to all-zero slots, and the menu
 * shows its buttons and two sliders. Level Select offers buttons according to the seeded unlock
 * slots, and each level shows its quest text, which depends on DarkSphere.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 1, 3 and 4: the start and menu, level select and the quest line.
public class StartTests
{
    [Fact]
    public void StartReadsTheSaveAndShowsTheMenuWhoseExitQuits()
    {
        var menu = World.Play(57, 50);
        World.Frames(1);
        Assert.Equal(50, menu.knight.Bonus[57]);
        Assert.Equal("MainMeny", Application.loadedLevelName);
        Assert.True(GameObject.Find("Forever"));
        foreach (var text in new[] { "Box \"Menu\"", "\"Level Select\"", "\"Exit\"", "\"Sound\"", "\"Mouse Sense\"" })
            Assert.True(World.Shows(text), text);
        Assert.Equal(2, GUI.Drawn.Count(l => l.StartsWith("HorizontalSlider")));
        World.Click(500, 395);
        // The button at (500, 395) on the main menu requests quit.
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void WithoutSaveTheErrorIsPrintedAndTheGameRunsOnAnEmptySave()
    {
        World.Reset();
        File.Delete("hero.xml");
        var errors = new StringWriter();
        var stderr = Console.Error;
        Console.SetError(errors);
        // Standard error is captured only around start-up and always restored, so a failing
        // assertion cannot leave it redirected.
        try { Program.Start(); World.Frames(2); }
        finally { Console.SetError(stderr); }
        Assert.Contains("hero.xml", errors.ToString());
        Assert.True(World.Shows("\"Level Select\""));
        Assert.All(GameObject.Find("Forever").GetComponent<MainMenyScr>().knight.Bonus, b => Assert.Equal(0, b));
    }

    [Fact]
    public void LevelOneShowsItsQuestLine()
    {
        var menu = World.Play();
        World.Enter();
        Assert.Equal("Mission 1", Application.loadedLevelName);
        Assert.True(World.Shows("Find 3 Dark Sphere"));
        menu.DarkSphere = 0;
        World.Frames(1);
        // "\\n" is a literal backslash followed by n, so the drawn quest holds those two
        // characters, not a line break.
        Assert.True(World.Shows("Find Dark Cloud \\nand kill boss"));
    }

    [Fact]
    public void LevelsWithoutUnlocksOfferOnlyLevelOne()
    {
        World.Play();
        World.Click(500, 360);
        World.Frames(1);
        Assert.True(World.Shows("Box \"Levels\""));
        // Takes each button's label from between its first pair of quotes. Level 1 must be the
        // only label.
        Assert.Equal(new[] { "Level 1" }, GUI.Drawn.Where(l => l.StartsWith("Button")).Select(l => l.Split('"')[1]));
        Assert.False(World.Shows("Dark Levels") || World.Shows("Now press R"));
    }

    [Theory]
    [InlineData(new[] { 50, 50 }, 500, 390, "Mission 2", 2, 2, 0, "Find 2 Dark Sphere")]
    [InlineData(new[] { 51, 50 }, 500, 420, "Mission 4", 4, 0, 0, "Quest: \\nKill boss")]
    [InlineData(new[] { 57, 50, 54, 50 }, 650, 360, "Mission 1 Alt", 11, 1, 1, "Find 1 Dark Sphere")]
    [InlineData(new[] { 57, 50, 55, 50 }, 650, 390, "Mission 2 Alt", 12, 0, 1, "Kill sphere \\nin center")]
    [InlineData(new[] { 57, 50, 56, 50 }, 650, 420, "Mission 4 Alt", 14, 0, 1, "Quest: \\nKill boss")]
    public void EachUnlockedButtonLoadsItsLevel(int[] slots, float x, float y, string scene, int id, int darkSpheres, int alt, string quest)
    {
        var menu = World.Play(slots);
        // AltLevel is set opposite to the expected value, so the assertion shows that entering the
        // level sets it.
        MainMenyScr.AltLevel = 1 - alt;
        World.Enter(x, y);
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal((id, darkSpheres, alt), (menu.LevelSelected, menu.DarkSphere, MainMenyScr.AltLevel));
        Assert.True(World.Shows(quest), quest);
    }

    [Fact]
    public void BonusNoticeShowsWithSlot52()
    {
        World.Play(52, 4);
        World.Frames(1);
        // Slot 52 at 4 brings up the R notice on the menu.
        Assert.True(World.Shows("Now press R in any level"));
    }
}
