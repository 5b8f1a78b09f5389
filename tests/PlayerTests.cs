/*
 * Covers the character's Control component under scripted input: axis movement up to a solid box,
 * gravity and jumping, mouse look, the Q gravity flip, fire, ice and special shots, bonus pickups
 * and spheres, and hit point overlays ending in game over. Input.SetAxis and Input.SetKey values
 * stay in force across frames until they are changed. Spawned and Showing call Engine.Frame
 * themselves so they can sample every single frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 6 to 11: moving, the gravity flip, shooting, bonuses, pickups, damage, heal and death.
public class PlayerTests
{
    // Runs the frames and counts the distinct objects of that name seen after each.
    static int Spawned(string name, int frames)
    {
        // A HashSet counts a shot alive over many frames once, while still counting two shots
        // alive at the same time separately.
        var seen = new HashSet<GameObject>();
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
            seen.UnionWith(Engine.Objects.Where(o => o.name == name));
        }
        return seen.Count;
    }

    // How many of the frames show the text.
    static int Showing(string text, int frames)
    {
        // Counts frames rather than objects, so an overlay shown for 5 frames returns 5.
        int count = 0;
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
            if (World.Shows(text)) count++;
        }
        return count;
    }

    [Fact]
    public void AxesMoveTheCharacterUntilASolidBoxStopsIt()
    {
        World.Play();
        var c = World.Enter().transform;
        Input.SetAxis("Vertical", 1);
        World.Frames(10);
        // Vertical 1 moves the character 0.1 a frame, 1 unit over 10 frames. It then rests at z
        // 8.5 against the box. The string comparison hides float noise.
        Assert.Equal(1f, c.position.z, 3);
        World.Frames(200);
        Assert.Equal(new Vector3(0, 0.75f, 8.5f).ToString(), c.position.ToString());
    }

    [Fact]
    public void GravityFallsAtMostTwentyAndSpaceJumpsOnlyFromTheGround()
    {
        World.Play();
        var c = World.Enter().transform;
        c.position = new Vector3(0, 200, 0);
        World.Frames(100);
        float y = c.position.y;
        World.Key(KeyCode.Space);
        // After 100 frames of falling from y 200, one more frame drops exactly 0.4, which is the
        // cap. Space in mid-air gives no lift.
        Assert.Equal(-0.4f, c.position.y - y, 3);
        c.position = new Vector3(0, 0.75f, 0);
        World.Frames(2);
        World.Key(KeyCode.Space);
        World.Frames(35);
        // A Space press from the ground lifts the character to between 3.9 and 4.1 after 35
        // frames.
        Assert.InRange(c.position.y, 3.9f, 4.1f);
    }

    [Fact]
    public void MouseTurnsBodyAndCameraWithPitchHeldAndScaledBySense()
    {
        World.Play();
        var control = World.Enter();
        control.MousSense = 0.5f;
        Input.SetAxis("Mouse X", 20);
        Input.SetAxis("Mouse Y", -400);
        World.Frames(2);
        Input.SetAxis("Mouse X", 0);
        World.Frames(1);
        var camera = GameObject.Find("MainCamera").transform;
        // Yaw is 20 * 0.5 * 2 frames = 20 degrees. Mouse Y -400 pins the pitch at 90, and +400
        // pins it at 270. The camera sits 0.6 above the character.
        Assert.Equal(20f, control.transform.eulerAngles.y, 2);
        Assert.Equal(90f, camera.eulerAngles.x, 2);
        Assert.Equal(camera.position.ToString(), (control.transform.position + new Vector3(0, 0.6f, 0)).ToString());
        Input.SetAxis("Mouse Y", 400);
        World.Frames(2);
        Assert.Equal(270f, camera.eulerAngles.x, 2);
    }

    [Fact]
    public void QFlipsGravityOnlyWithTheBonusAndNotAgainBeforeGround()
    {
        World.Play();
        World.Enter();
        World.Key(KeyCode.Q);
        // Without slot 53 seeded, Q leaves InversModeTrigger at 0.
        Assert.Equal(0, GameObject.Find("Character").GetComponent<Control>().InversModeTrigger);

        World.Play(53, 5);
        var control = World.Enter();
        World.Make("Ceiling", new Vector3(0, 4.5f, 0), 1);
        World.Frames(1);
        World.Key(KeyCode.Q);
        Assert.Equal(1, control.InversModeTrigger);
        // With slot 53 at 5, Q flips the character. Roll is near 90 after 10 frames, a second Q
        // mid-flip is ignored, and after 25 frames up points down.
        World.Frames(10);
        Assert.InRange(control.transform.eulerAngles.z, 80f, 100f);
        World.Key(KeyCode.Q);
        Assert.Equal(1, control.InversModeTrigger);
        World.Frames(15);
        Assert.True(control.transform.up.y < -0.95f);
        Input.SetAxis("Mouse X", 10);
        World.Frames(1);
        Input.SetAxis("Mouse X", 0);
        World.Frames(1);
        // Upside down, a Mouse X of 10 turns yaw to between 345 and 352 rather than toward
        // positive yaw.
        Assert.InRange(control.transform.eulerAngles.y, 345f, 352f);
        World.Frames(100);
        // The character rests at y 3.25 below the ceiling at 4.5, where Q switches the flip off
        // again.
        Assert.Equal(3.25f, control.transform.position.y, 2);
        World.Key(KeyCode.Q);
        Assert.Equal(0, control.InversModeTrigger);

        World.Key(KeyCode.Q);
        World.Make("Inverse", control.transform.position, 1, true).AddComponent<InverseScr>();
        World.Frames(2);
        // Q flips again, then the InverseScr trigger resets InversModeTrigger to 0 and leaves 30
        // hit points from 50.
        Assert.Equal((0, 30), (control.InversModeTrigger, control.HitPoint));
    }

    [Theory]
    [InlineData(new int[0], 2, 1)]
    [InlineData(new[] { 1, 2, 2, 2 }, 3, 2)]
    public void FireAndIceShotsKeepTheirCooldowns(int[] slots, int fireShots, int iceShots)
    {
        World.Play(slots);
        World.Enter();
        Object.Destroy(GameObject.Find("Body"));
        Input.SetAxis("Fire1", 1);
        // With empty slots, 120 frames of held Fire1 yield 2 fire shots and 180 frames of Fire2
        // yield 1 ice shot. Slots 1 and 2 at 2 raise these to 3 and 2.
        Assert.Equal(fireShots, Spawned("FireShot(Clone)", 120));
        Input.SetAxis("Fire1", 0);
        Input.SetAxis("Fire2", 1);
        Assert.Equal(iceShots, Spawned("IceShot(Clone)", 180));
    }

    [Fact]
    public void SpecialProjectileNeedsTheBonusGoesOnceAndNotInADarkLevel()
    {
        World.Play();
        World.Enter();
        Input.SetKey(KeyCode.R, true);
        // Without slot 52 at 4, holding R spawns no ApocalipsShot.
        Assert.Equal(0, Spawned("ApocalipsShot(Clone)", 1));

        World.Play(52, 4);
        World.Enter();
        Input.SetKey(KeyCode.R, true);
        int first = Spawned("ApocalipsShot(Clone)", 1);
        Input.SetKey(KeyCode.R, false);
        World.Key(KeyCode.R);
        // Holding R, then releasing and pressing it again, still leaves one shot. Entering the
        // dark level through (650, 360) gives none at all.
        Assert.Equal((1, 1), (first, World.Count("ApocalipsShot(Clone)")));

        World.Play(52, 4, 57, 50, 54, 50);
        World.Enter(650, 360);
        Input.SetKey(KeyCode.R, true);
        Assert.Equal(0, Spawned("ApocalipsShot(Clone)", 1));
    }

    [Theory]
    [InlineData(1, 60, 0, 0, 5)]
    [InlineData(2, 50, 5, 0, 5)]
    [InlineData(3, 50, 0, 10, 5)]
    [InlineData(6, 50, 0, 0, 6)]
    [InlineData(5, 50, 0, 0, 5)]
    public void BonusPickupStoresItsTypeAndGrantsAtOnce(int type, int hitPoint, int attackSpeed, int fireDamage, float speed)
    {
        var menu = World.Play();
        var control = World.Enter();
        var bonus = World.Make("Bonus", new Vector3(5, 1, 0), 1, true).AddComponent<BonusOpen>();
        bonus.BonusID = 20;
        bonus.BonusTYPE = type;
        World.Frames(1);
        // The pickup spends a frame away from the character before it is moved onto it.
        bonus.transform.position = new Vector3(0, 1, 0);
        World.Frames(1);
        Assert.Equal(type, menu.knight.Bonus[20]);
        // Type 1 adds 10 HP, type 2 gives 5 attack speed, type 3 gives 10 fire damage and type 6
        // gives speed 6. Type 5 changes none of these. Each stores its type in slot 20 and is
        // destroyed.
        Assert.Equal((hitPoint, attackSpeed, fireDamage, speed, 0), (control.HitPoint, control.ATKSPEEDUP, control.FIREDMGDUP, control.speed, control.GRAVITYCHANGE));
        Assert.True(bonus == null);
    }

    [Fact]
    public void SavedBonusesAddUpAtLevelStartAndCollectedOnesAreGone()
    {
        World.Play(1, 1, 2, 1, 3, 2, 4, 2, 5, 3, 6, 4, 7, 5, 8, 6);
        var c = World.Enter();
        // Saved slots 1 to 8 add up at level start to 70 HP, 10 attack speed, 10 fire damage, the
        // special shot, the gravity flip and speed 6.
        Assert.Equal((70, 10, 10, 1, 1, 6f), (c.HitPoint, c.ATKSPEEDUP, c.FIREDMGDUP, c.APOCALIPSISOPEN, c.GRAVITYCHANGE, c.speed));
        var taken = World.Make("Bonus", new Vector3(5, 1, 0), 1, true).AddComponent<BonusOpen>();
        taken.BonusID = 3;
        var fresh = World.Make("Bonus", new Vector3(-5, 1, 0), 1, true).AddComponent<BonusOpen>();
        fresh.BonusID = 9;
        World.Frames(1);
        Assert.True(taken == null);
        // A pickup whose BonusID slot is non-zero, slot 3, is removed within a frame. The one for
        // empty slot 9 stays.
        Assert.True(fresh);
    }

    [Fact]
    public void PickupsGiveOnceAndGo()
    {
        var menu = World.Play();
        var control = World.Enter();
        World.Make("Green", new Vector3(0.5f, 1, 0), 0.4f, true).AddComponent<SelecGreenSphere>();
        World.Make("Money", new Vector3(-0.5f, 1, 0), 0.4f, true).AddComponent<SelectMoneySphere>();
        World.Make("Dark", new Vector3(0, 1, 0.5f), 0.4f, true).AddComponent<SelectDarkSphere>();
        World.Frames(3);
        control.transform.position = new Vector3(0, 0.75f, 0.1f);
        World.Frames(2);
        // The three spheres leave 70 HP, Money 100 and DarkSphere 2, and none of them remain.
        Assert.Equal((70, 100, 2), (control.HitPoint, menu.Money, menu.DarkSphere));
        Assert.Equal(0, World.Count("Green") + World.Count("Money") + World.Count("Dark"));
    }

    [Fact]
    public void HitPointChangesShowOverlaysAndDeathEndsInGameOver()
    {
        var menu = World.Play();
        var control = World.Enter();
        World.Frames(20);
        Assert.True(World.Shows("TextField \"HP:50\""));
        control.HitPoint -= 10;
        // Losing 10 shows DamageGraphic for 5 frames and no HealGraphic. Gaining 20 shows
        // HealGraphic for 5 frames.
        Assert.Equal((5, 0), (Showing("DamageGraphic", 20), Showing("HealGraphic", 20)));
        control.HitPoint += 20;
        Assert.Equal(5, Showing("HealGraphic", 20));

        control.HitPoint -= 100;
        World.Frames(1);
        Input.SetAxis("Vertical", 1);
        // After a lethal hit, DamageGraphic shows on every one of 58 frames, HP reads 0 and held
        // Vertical no longer moves the character.
        Assert.Equal(58, Showing("DamageGraphic", 58));
        Assert.True(World.Shows("HP:0"));
        Assert.False(World.Shows("Game Over"));
        Assert.Equal(0f, control.transform.position.z);
        World.Frames(2);
        // Game Over appears two frames later. Its button at (500, 360) loads MainMeny and saves
        // the 7 in slot 30.
        Assert.True(World.Shows("Box \"Game Over\""));
        menu.knight.Bonus[30] = 7;
        World.Click(500, 360);
        Assert.Equal("MainMeny", Application.loadedLevelName);
        Assert.Equal(7, World.Saved().Bonus[30]);
    }
}
