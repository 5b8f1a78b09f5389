/*
 * Drives menu and level flow through the GUI. World.Click presses at the given coordinates,
 * World.Key presses a key and World.Shows searches drawn GUI text. The tests check that the sound
 * slider takes effect a frame late, that Escape pauses only inside a level, that the victory timer
 * ends a level and saves an unlock, and that the special projectile opens a dark level with the
 * character's pose carried over.
 */
using UnityEngine;
using Xunit;

// Jobs 2, 5, 14 and 15: settings, pause, level completion and the dark level.
public class MenuTests
{
    [Fact]
    public void SoundSliderSetsVolumeNextUpdateAndMouseSenseReachesControl()
    {
        World.Play();
        World.Click(517, 490);
        Assert.Equal(0.5f, MainMenyScr.hSliderValue, 3);
        // The slider stores 0.5 at once, but AudioListener.volume stays 1 until the next frame.
        Assert.Equal(1f, AudioListener.volume);
        World.Frames(1);
        Assert.Equal(0.5f, AudioListener.volume, 3);
        World.Click(517, 450);
        // The second slider, at y 450, gives the entered character a MousSense of 0.8.
        Assert.Equal(0.8f, World.Enter().MousSense, 3);
    }

    [Fact]
    public void EscapePausesOnlyInALevelAndMainMenuSaves()
    {
        var menu = World.Play();
        World.Key(KeyCode.Escape);
        Assert.False(World.Shows("\"Continues\""));
        World.Enter();
        World.Key(KeyCode.Escape);
        Assert.True(World.Shows("\"Continues\""));
        World.Key(KeyCode.Escape);
        Assert.False(World.Shows("\"Continues\""));
        World.Key(KeyCode.Escape);
        // Escape followed by (500, 360) closes the pause menu. Escape followed by (500, 395) loads
        // MainMeny, and the save holds the 7 written to slot 30 just before.
        World.Click(500, 360);
        World.Frames(1);
        Assert.False(World.Shows("\"Continues\""));
        World.Key(KeyCode.Escape);
        menu.knight.Bonus[30] = 7;
        World.Click(500, 395);
        Assert.Equal("MainMeny", Application.loadedLevelName);
        Assert.Equal(7, World.Saved().Bonus[30]);
        World.Frames(1);
        Assert.True(World.Shows("\"Level Select\""));
    }

    [Theory]
    [InlineData(new int[0], 500, 360, 11, 50, 50)]
    [InlineData(new[] { 50, 50 }, 500, 390, 12, 51, 50)]
    [InlineData(new[] { 51, 50 }, 500, 420, 14, 52, 4)]
    public void VictoryTimerShowsLevelCompleteThenUnlocksAndSaves(int[] slots, float x, float y, int id, int slot, int value)
    {
        // Level 11 must write 50 to slot 50, level 12 must write 50 to slot 51, and level 14 must
        // write 4 to slot 52 and 5 to slot 53.
        var menu = World.Play(slots);
        World.Enter(x, y);
        var level = Application.loadedLevelName;
        menu.VictoryTimer = 30;
        // Starting at 30, the timer shows Level Complete for 28 frames while the level stays
        // loaded. The 29th frame returns to MainMeny.
        World.Frames(28);
        Assert.True(World.Shows("Level Complete"));
        Assert.Equal(level, Application.loadedLevelName);
        World.Frames(1);
        Assert.Equal("MainMeny", Application.loadedLevelName);
        Assert.Equal(id, menu.LevelSelected);
        var saved = World.Saved();
        Assert.Equal(value, saved.Bonus[slot]);
        Assert.Equal(id == 14 ? 5 : 0, saved.Bonus[53]);
        World.Frames(1);
        Assert.True(World.Shows("Box \"Menu\""));
    }

    [Theory]
    [InlineData(new[] { 52, 4 }, 360, "Mission 1 Alt", 54)]
    [InlineData(new[] { 52, 4, 50, 50 }, 390, "Mission 2 Alt", 55)]
    [InlineData(new[] { 52, 4, 51, 50 }, 420, "Mission 4 Alt", 56)]
    public void SpecialProjectileOpensTheDarkLevelAtTheStoredPose(int[] slots, float y, string alt, int slot)
    {
        World.Play(slots);
        var control = World.Enter(500, y);
        control.transform.position = new Vector3(3, 0.75f, 2);
        Input.SetAxis("Mouse X", 30);
        World.Frames(1);
        Input.SetAxis("Mouse X", 0);
        World.Frames(1);
        // Captures the pose after a mouse turn, so the test can check that the dark level restores
        // position and yaw rather than the defaults.
        var pose = (control.transform.position, control.transform.eulerAngles.y);
        World.Key(KeyCode.R);
        var shot = GameObject.Find("ApocalipsShot(Clone)");
        World.Frames(2);
        var early = shot.transform.position;
        World.Frames(1);
        float fast = Vector3.Distance(early, shot.transform.position);
        World.Frames(80);
        early = shot.transform.position;
        World.Frames(1);
        // By frame 83 the projectile's per-frame step must have fallen below half its early step
        // without stopping. The effect appears only at frame 100.
        Assert.InRange(Vector3.Distance(early, shot.transform.position), 0.01f, fast / 2);
        Assert.Equal(0, World.Count("ApocalipsEffect(Clone)"));
        World.Frames(17);
        Assert.Equal(1, World.Count("ApocalipsEffect(Clone)"));
        World.Frames(151);
        // At frame 251 the Alt scene is loaded with AltLevel 1, and slot 57 and the row's slot
        // both hold 50. A frame later a new Character stands at the captured pose.
        Assert.Equal(alt, Application.loadedLevelName);
        Assert.Equal(1, MainMenyScr.AltLevel);
        var saved = World.Saved();
        Assert.Equal((50, 50), (saved.Bonus[57], saved.Bonus[slot]));
        World.Frames(1);
        var character = GameObject.Find("Character").transform;
        Assert.NotSame(control.transform, character);
        Assert.Equal(pose, (character.position, character.eulerAngles.y));
    }
}
