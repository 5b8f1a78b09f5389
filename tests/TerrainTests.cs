/*
 * Covers terrain effects. The dark cloud summons its boss only once DarkSphere is zero and the
 * character re-enters it. The ice shot grows, vanishes and raises ground vertices near its contact
 * point in a fresh copy of the ground mesh, leaving the shared one unchanged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 12 and 19: the dark cloud and the ice shot's terrain lift.
public class TerrainTests
{
    [Fact]
    public void DarkCloudSummonsWithinItsRangesOnlyOnceNoDarkSphereRemains()
    {
        var menu = World.Play();
        World.Enter();
        var cloud = World.Make("Cloud", new Vector3(0, 1, 0), 1, true).AddComponent<DarkCloudScr>();
        cloud.prebaf = World.Prefab("Boss");
        (cloud.SummonX, cloud.SummonY, cloud.SummonZ) = (20, 1, 5);
        (cloud.RandomRangeX, cloud.RandomRangeZ) = (2, 3);
        // With DarkSphere non-zero the cloud stays. After DarkSphere is zeroed and the character
        // leaves and re-enters, the cloud is gone and one boss spawns at x 20 to 22, y 1 and z 5
        // to 8.
        World.Frames(2);
        Assert.True(cloud);
        menu.DarkSphere = 0;
        cloud.transform.position = new Vector3(0, 1, 5);
        World.Frames(1);
        cloud.transform.position = new Vector3(0, 1, 0);
        World.Frames(1);
        Assert.True(cloud == null);
        var boss = Engine.Objects.Single(o => o.name == "Boss(Clone)").transform.position;
        Assert.InRange(boss.x, 20, 22);
        Assert.Equal(1, boss.y);
        Assert.InRange(boss.z, 5, 8);
    }

    [Fact]
    public void IceShotPassesTheCharacterGrowsThenLiftsOnlyItsOwnCopyOfTheGroundMeshNearTheContact()
    {
        World.Play();
        World.Enter();
        var filter = GameObject.Find("Ground").GetComponent<MeshFilter>();
        var shared = filter.sharedMesh;
        var stderr = System.Console.Error;
        var errors = new System.IO.StringWriter();
        System.Console.SetError(errors);
        Input.SetAxis("Fire2", 1);
        World.Frames(1);
        Input.SetAxis("Fire2", 0);
        var hole = GameObject.Find("IceShot(Clone)");
        World.Frames(10);
        // Ten frames after firing, the shot has scale 1.2 and the shared mesh is still flat.
        Assert.Equal(1.2f, hole.transform.localScale.x, 3);
        Assert.True(shared.vertices.All(v => v.y == 0));
        World.Frames(90);
        System.Console.SetError(stderr);
        Assert.Equal("", errors.ToString());
        Assert.True(hole == null);
        Assert.NotSame(shared, filter.sharedMesh);
        Assert.True(shared.vertices.All(v => v.y == 0));
        var contact = new Vector3(0, 0, 0.25f);
        foreach (var v in filter.sharedMesh.vertices)
            Assert.Equal(Vector3.Distance(contact, new Vector3(v.x, 0, v.z)) < 1.4f ? 0.5f : 0f, v.y);
        Assert.Equal(0.5f, filter.sharedMesh.bounds.max.y);
    }
}
