/*
 * Checks the hit points held by StartParametr. Player fire shots and placed shots wear down
 * enemies, a destroyed part passes damage to the body, and only the boss's death starts the menu's
 * victory countdown. Each test starts a fresh world with World.Play, steps it with World.Frames
 * and then asserts.
 */
using UnityEngine;
using Xunit;

// Job 13: enemy health (StartParametr).
public class EnemyHealthTests
{
    /// <summary>
    /// Builds a shot prefab carrying ShootingStarTrigger, so that instantiated copies, named
    /// "FireShot(Clone)", act as player shots.
    /// </summary>
    static GameObject FireShot()
    {
        var shot = World.Prefab("FireShot", 0.5f, true);
        shot.AddComponent<ShootingStarTrigger>();
        return shot;
    }

    /// <summary>
    /// Places a StartParametr enemy at x 5, y 1 with the given hit points. Varying z lines enemies
    /// up along the path of a shot fired from z 0.
    /// </summary>
    static StartParametr Enemy(string name, float z, int hitPoint)
    {
        var enemy = World.Make(name, new Vector3(5, 1, z), 2).AddComponent<StartParametr>();
        enemy.HitPoint = hitPoint;
        return enemy;
    }

    [Fact]
    public void FireShotsWithSavedBonusesKillTheBossWhoseVictoryReachesForever()
    {
        var menu = World.Play(22, 3, 24, 3);
        World.Enter();
        var boss = GameObject.Find("Body").GetComponent<StartParametr>();
        Input.SetAxis("Fire1", 1);
        World.Frames(30);
        // After 30 frames of held Fire1 with slots 22 and 24 seeded at 3, the boss is at 10 and
        // the negative timer shows no countdown yet.
        Assert.Equal(10, boss.HitPoint);
        Assert.True(menu.VictoryTimer < 0);
        World.Frames(60);
        Assert.True(boss == null);
        Assert.InRange(menu.VictoryTimer, 80, 99);
    }

    [Fact]
    public void ShotSkipsLayerEightIsGoneAfterFourDamagingPassesAndOrdinaryEnemiesGiveNoVictory()
    {
        var menu = World.Play();
        World.Enter();
        World.Make("Wall", new Vector3(5, 1, 3), 2, true);
        var onLayerEight = Enemy("Eight", 2, 100);
        onLayerEight.gameObject.layer = 8;
        var enemies = new[] { Enemy("A", 6, 100), Enemy("B", 10, 100), Enemy("C", 14, 100), Enemy("D", 18, 30), Enemy("E", 22, 100) };
        Object.Instantiate(FireShot(), new Vector3(5, 1, 0), Quaternion.identity);
        World.Frames(40);
        // The layer-8 enemy at z 2 keeps 100. A, B and C each drop from 100 to 70, and D, with
        // exactly 30, dies. That makes four damaging passes, after which the shot is gone, so E at
        // z 22 keeps 100.
        Assert.Equal(new[] { 100, 70, 70, 70 }, new[] { onLayerEight.HitPoint, enemies[0].HitPoint, enemies[1].HitPoint, enemies[2].HitPoint });
        Assert.True(enemies[3] == null);
        Assert.Equal(100, enemies[4].HitPoint);
        Assert.Equal(0, World.Count("FireShot(Clone)"));
        Assert.True(menu.VictoryTimer < 0);
    }

    [Fact]
    public void DestroyedPartTakesItsDamageFromBody()
    {
        World.Play();
        var body = Enemy("Body", 10, 100);
        var part = World.Make("Part", new Vector3(5, 1, 10));
        part.AddComponent<DMGWhenDestroyed>().DamageNumber = 25;
        // The part lives one frame before it is destroyed. The body, named Body, then loses the
        // part's DamageNumber: 100 - 25 = 75.
        World.Frames(1);
        Object.Destroy(part);
        World.Frames(1);
        Assert.Equal(75, body.HitPoint);
    }
}
