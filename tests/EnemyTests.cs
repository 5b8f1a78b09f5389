/*
 * Exercises enemy behaviours in level 1 with its boss removed: chasers that turn, move and fire,
 * probes against walls, rotating enemies, timed shooters and spawners, enemy shots, and hazards
 * that cost the character hit points. Enemy names each object after its behaviour type and fills
 * the public prebaf field with a named prefab, so spawned copies appear as "name(Clone)" and can
 * be counted with World.Count. Assertions are tied to exact frame counts, so cooldown checks fall
 * one frame before and one frame after a timer fires.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 16 to 18: enemy movers, shooters and spawners, enemy shots and hazards.
public class EnemyTests
{
    // Level 1 without its boss, one frame run.
    static Control Level()
    {
        World.Play();
        var control = World.Enter();
        Object.Destroy(GameObject.Find("Body"));
        // Destroy takes effect at the end of a frame, so this frame is what removes Body before
        // any enemy is placed.
        World.Frames(1);
        return control;
    }

    /// <summary>
    /// GetField returns null for a type without a public prebaf field, and SetValue then throws.
    /// Pass shot only for behaviours that declare that field.
    /// </summary>
    static T Enemy<T>(Vector3 at, string shot = null, bool controller = false) where T : MonoBehaviour, new()
    {
        var enemy = World.Make(typeof(T).Name, at);
        if (controller) enemy.AddComponent<CharacterController>();
        var script = enemy.AddComponent<T>();
        if (shot != null) typeof(T).GetField("prebaf").SetValue(script, World.Prefab(shot));
        return script;
    }

    /// <summary>
    /// Compares unit vectors, so a distance below 0.1 means forward lies within about 5.7 degrees
    /// of the direction to the target.
    /// </summary>
    static bool Faces(Transform t, Vector3 target) => Vector3.Distance(t.forward, (target - t.position).normalized) < 0.1f;
    /// <summary>
    /// Measures distance in the horizontal plane only, so a mover that rises but does not slide
    /// sideways reads near zero.
    /// </summary>
    static float Flat(Vector3 a, Vector3 b) => Vector3.Distance(new Vector3(a.x, 0, a.z), new Vector3(b.x, 0, b.z));

    [Fact]
    public void ChasersTurnToTheCharacterMoveAndFire()
    {
        var target = Level().transform.position;
        var chasers = new MonoBehaviour[]
        {
            Enemy<Enemy1AL>(new Vector3(20, 3, 0), "Shot"), Enemy<Enemy1AL1>(new Vector3(-20, 3, 0), "Shot"),
            Enemy<Enemy1ALv2>(new Vector3(0, 3, 20), "Shot", true), Enemy<EnemyAL3>(new Vector3(0, 3, -20), null, true),
        };
        var starts = chasers.Select(e => e.transform.position).ToArray();
        // At frame 79 no shot exists yet and the second chaser has not left its start. By frame 90
        // there are three shots, one from each chaser given the Shot prefab, since EnemyAL3 got
        // none.
        World.Frames(79);
        Assert.Equal((0, starts[1]), (World.Count("Shot(Clone)"), chasers[1].transform.position));
        World.Frames(11);
        Assert.Equal(3, World.Count("Shot(Clone)"));
        Assert.All(chasers, e => Assert.True(Faces(e.transform, target), e.name));
        // Every chaser must end more than 0.1 from its start.
        Assert.Equal(new[] { true, true, true, true }, chasers.Select((e, i) => Vector3.Distance(starts[i], e.transform.position) > 0.1f));
    }

    [Fact]
    public void ChaserStepsAwayFromAWallOnOneSide()
    {
        Level();
        var chaser = Enemy<Enemy1ALv2>(new Vector3(0, 3, 20), "Shot", true);
        // The wall sits 3 units to the +x side. Between frames 80 and 90 the chaser's x must fall
        // by more than 0.1, which moves it away from the wall.
        World.Make("Wall", new Vector3(3, 3, 20), 1);
        World.Frames(80);
        float x = chaser.transform.position.x;
        World.Frames(10);
        Assert.True(chaser.transform.position.x < x - 0.1f);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(9, false)]
    public void ProbesHoldTheBoxedAxesAndSkipLayerNine(int wallLayer, bool boxed)
    {
        Level();
        var movers = new MonoBehaviour[] { Enemy<Enemy1AL>(new Vector3(20, 1.5f, 0), "Shot"), Enemy<Enemy1ALv2>(new Vector3(-20, 1.5f, 0), "Shot", true) };
        World.Frames(79);
        // Boxes each mover in with walls 3 units away along both x and z, placed where it stands
        // at frame 79.
        foreach (var p in movers.Select(e => e.transform.position))
            foreach (var wall in new[] { new Vector3(-3, 0, 0), new Vector3(3, 0, 0), new Vector3(0, 0, 3), new Vector3(0, 0, -3) })
                World.Make("Wall", p + wall, 1).layer = wallLayer;
        World.Frames(1);
        var rolled = movers.Select(e => e.transform.position).ToArray();
        World.Frames(10);
        for (int i = 0; i < 2; i++)
        {
            var now = movers[i].transform.position;
            Assert.True(now.y > rolled[i].y);
            // In both rows y keeps rising. On layer 0 the walls must pin the horizontal position
            // within 0.1. On layer 9 they are ignored and the mover keeps sliding.
            Assert.Equal(boxed, Flat(now, rolled[i]) < 0.1f);
        }
    }

    [Fact]
    public void SpinnersAndSlowTurnersKeepTheirTimers()
    {
        var target = Level().transform.position;
        var slow = Enemy<Enemy2AL>(new Vector3(20, 1, 0), "Far");
        // An object named Rotate stands at (0, 5, 30), the point that the orbit distances below
        // are measured from.
        World.Make("Rotate", new Vector3(0, 5, 30));
        var orbit = Enemy<EnemyRotate>(new Vector3(0, 5, 32), "Orbit");
        var spin = Enemy<EnemyRotate2>(new Vector3(5, 5, 30));
        var part = Enemy<RotateEn4>(new Vector3(-5, 5, 30));
        var wild = Enemy<RotateEn5>(new Vector3(-8, 5, 30));
        World.Frames(30);
        var far = GameObject.Find("Far(Clone)").transform.position;
        // After 30 frames the Far shot is 40 units from the slow turner. The turner still faces
        // mostly +z, with only a slight lean toward -x and the character.
        Assert.Equal(40f, Vector3.Distance(slow.transform.position, far), 3);
        Assert.True(slow.transform.forward.x < 0 && slow.transform.forward.z > 0.9f);
        // The spinner reads 30 degrees of yaw after 30 frames.
        Assert.Equal(30f, spin.transform.eulerAngles.y, 2);
        World.Frames(89);
        // The orbiter starts 2 units from the centre. It is 3.5 to 3.7 away at frame 119 and back
        // to 1.9 to 2.05 at frame 240. By then exactly one Far shot and one Orbit shot exist.
        Assert.InRange(Vector3.Distance(orbit.transform.position, new Vector3(0, 5, 30)), 3.5f, 3.7f);
        World.Frames(121);
        Assert.InRange(Vector3.Distance(orbit.transform.position, new Vector3(0, 5, 30)), 1.9f, 2.05f);
        Assert.Equal((1, 1), (World.Count("Far(Clone)"), World.Count("Orbit(Clone)")));
        var angles = part.transform.localEulerAngles;
        // The rotating part must keep z roll at zero, within the 0 to 360 wrap, while x stays
        // between 0 and 50 and y stays below 30.
        Assert.True(angles.x > 0 && angles.x < 50 && angles.y < 30 && (angles.z < 0.01f || angles.z > 359.99f));
        // Comparing the strings means a rotation too small to show at display precision still
        // counts as zero.
        Assert.NotEqual(Vector3.zero.ToString(), wild.transform.localEulerAngles.ToString());
    }

    [Fact]
    public void ShootersAndSpawnersKeepTheirTimers()
    {
        var target = Level().transform.position;
        // With StartTime set to 10, one Hand shot exists at frame 19 and two at frame 20.
        Enemy<En4ShootHand>(new Vector3(10, 1, 20), "Hand").StartTime = 10;
        Enemy<En4Shoot1>(new Vector3(-10, 1, 20), "Pair");
        var aim = Enemy<SpawnAndShoot>(new Vector3(20, 1, 20), "Aim");
        (aim.numEnemies, aim.TimerCount, aim.Timer) = (3, 20, 0);
        var ahead = Enemy<SpawnAndShootDirection>(new Vector3(-20, 1, 20), "Ahead");
        (ahead.numEnemies, ahead.TimerCount, ahead.Timer) = (3, 20, 0);
        ahead.transform.eulerAngles = new Vector3(0, 45, 0);
        var timed = Enemy<SpawnTime>(new Vector3(30, 1, 20), "Timed");
        (timed.numEnemies, timed.TimerCount, timed.Timer, timed.SummonX, timed.RandomRangeZ) = (2, 20, 0, 40, 2);
        var big = Enemy<BigShootScr>(new Vector3(-30, 1, 20), "Big");
        var zone = World.Make("Zone", new Vector3(0, 1, 0), 1, true).AddComponent<SummonEnemy>();
        (zone.prebaf, zone.numEnemies, zone.SummonX, zone.RandomRangeX) = (World.Prefab("Summoned"), 2, 50, 3);
        World.Frames(19);
        Assert.Equal((0, 0, 0, 1, 0, 2), (World.Count("Aim(Clone)"), World.Count("Ahead(Clone)"), World.Count("Timed(Clone)"), World.Count("Hand(Clone)"), World.Count("Pair(Clone)"), World.Count("Summoned(Clone)")));
        Assert.True(zone == null);
        Assert.All(Engine.Objects.Where(o => o.name == "Summoned(Clone)"), o => Assert.InRange(o.transform.position.x, 50, 53));
        World.Frames(1);
        // Aim copies face the character, Ahead copies keep the spawner's 45 degree yaw, and Timed
        // copies land at z 0 to 2, within RandomRangeZ 2.
        Assert.All(Engine.Objects.Where(o => o.name == "Aim(Clone)"), o => Assert.True(Faces(o.transform, target)));
        Assert.All(Engine.Objects.Where(o => o.name == "Ahead(Clone)"), o => Assert.Equal(45f, o.transform.eulerAngles.y, 2));
        Assert.All(Engine.Objects.Where(o => o.name == "Timed(Clone)"), o => Assert.InRange(o.transform.position.z, 0, 2));
        Assert.Equal((3, 3, 2, 2), (World.Count("Aim(Clone)"), World.Count("Ahead(Clone)"), World.Count("Timed(Clone)"), World.Count("Hand(Clone)")));
        World.Frames(279);
        Assert.Equal(0, World.Count("Big(Clone)"));
        World.Frames(1);
        // The big shooter produces nothing before frame 300, then 21 Big shots at once and its own
        // destruction. Timed has 30 copies, 15 bursts of 2.
        Assert.Equal((21, 45, 45, 30), (World.Count("Big(Clone)"), World.Count("Aim(Clone)"), World.Count("Ahead(Clone)"), World.Count("Timed(Clone)")));
        Assert.True(big == null);
        int pairs = World.Count("Pair(Clone)");
        // Pair shots come in twos, so the count is even and at least 2.
        Assert.True(pairs >= 2 && pairs % 2 == 0);
    }

    [Theory]
    [InlineData("Enemy1Shootscr", 10)]
    [InlineData("Enemy1Shootscr1", 10)]
    [InlineData("EN3ShootObj", 1)]
    [InlineData("En4Shoot1Obj", 10)]
    public void EnemyShotFliesPastLayerNineHitsTheCharacterAndGoes(string script, int damage)
    {
        // The shot starts 2.5 units ahead of the character and is aimed at it, with a layer-9
        // shield between them. After 19 frames the character has lost the row's damage from 50,
        // one Boom exists, and the shot object named after its script is gone.
        var control = Level();
        World.Make("Shield", new Vector3(0, 0.75f, 1.5f), 0.2f).layer = 9;
        var at = new Vector3(0, 0.75f, 2.5f);
        var rotation = Quaternion.LookRotation(control.transform.position - at);
        // InlineData cannot pass a type argument, so the script name picks the generic call.
        var shot = script switch
        {
            "Enemy1Shootscr" => (MonoBehaviour)Enemy<Enemy1Shootscr>(at, "Boom"),
            "Enemy1Shootscr1" => Enemy<Enemy1Shootscr1>(at, "Boom"),
            "EN3ShootObj" => Enemy<EN3ShootObj>(at, "Boom"),
            _ => Enemy<En4Shoot1Obj>(at, "Boom"),
        };
        shot.transform.rotation = rotation;
        World.Frames(19);
        Assert.Equal(50 - damage, control.HitPoint);
        Assert.Equal((1, 0), (World.Count("Boom(Clone)"), World.Count(script)));
    }

    [Fact]
    public void HazardsTakeTheirDamageFromControl()
    {
        var control = Level();
        // The hand hazard takes 10 within 15 frames, 50 to 40. The trap's Damage of 15 then takes
        // 40 to 25.
        World.Make("Hand", new Vector3(2, 0.75f, 3), 0.5f, true).AddComponent<En4ShootHandObj>();
        World.Frames(15);
        Assert.Equal(40, control.HitPoint);
        World.Make("Trap", new Vector3(0, 1, 0.5f), 0.5f, true).AddComponent<TriggerDMG>().Damage = 15;
        World.Frames(2);
        Assert.Equal(25, control.HitPoint);

        control.HitPoint = 100;
        // Only 25 hit points go over 200 frames with areas at 3 and 6 units, 100 to 75. After the
        // character moves to layer 0, a fresh near area costs nothing.
        World.Make("Near", new Vector3(3, 0.75f, 0)).AddComponent<EnemyAoEDMG>();
        World.Make("Far", new Vector3(-6, 0.75f, 0)).AddComponent<EnemyAoEDMG>();
        World.Frames(200);
        Assert.Equal(75, control.HitPoint);
        control.gameObject.layer = 0;
        World.Make("Near", new Vector3(3, 0.75f, 0)).AddComponent<EnemyAoEDMG>();
        World.Frames(30);
        Assert.Equal(75, control.HitPoint);

        // The timed object is still there at frame 50, while the touch hazard has brought the HP
        // display to 0, and it is gone one frame later.
        var timed = World.Make("Timed", new Vector3(0, 9, 9));
        timed.AddComponent<TimeForDestroy>().Timer = 1;
        World.Make("Touch", new Vector3(0, 1, 0.5f), 0.5f, true).AddComponent<DagameWhenTouch>();
        World.Frames(50);
        Assert.True(timed);
        Assert.True(World.Shows("HP:0"));
        World.Frames(1);
        Assert.True(timed == null);
    }
}
