/*
 * Runs the game through GameTest helpers to check four rules: tool pickup and drop with E, firing
 * with no type-0 ammo and a gift pickup, the route enemies from later spawn points take, and a
 * chaser's path when no route exists. Each test starts a scene, moves or aims, advances frames,
 * then asserts on items, object counts, directions or path identity.
 */
using System.Linq;
using Pathfinding;
using UnityEngine;
using Xunit;

/// <summary>The rules and error paths the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void ToolRules()
    {
        Play();
        Player player = Player.this_;
        Transform character = player.transform;
        // Ten units right of the cable, the first E picks it up as item 1 and the second drops it
        // to item 0.
        character.position = At("Cable") + new Vector3(10, 0, 0);
        PressE();
        Assert.Equal(1, player.item);
        PressE();
        Assert.Equal(0, player.item);
        // Pressing again from the same spot after the drop leaves the hand empty and shows no
        // CableInfo.
        character.position = At("Cable") + new Vector3(10, 0, 0);
        PressE();
        Assert.Equal(0, player.item);
        Assert.Null(Find("CableInfo"));

        // With the fire active, E at Achar gives item 3; then E above the smoke must keep both
        // Smoke and Achar and set DamageSmoke.
        player.Fire.SetActive(true);
        character.position = At("Achar");
        PressE();
        Assert.Equal(3, player.item);
        character.position = At("Smoke") + new Vector3(0, 8, 0);
        Frames(1);
        PressE();
        Assert.NotNull(Find("Smoke"));
        Assert.NotNull(Find("Achar"));
        Assert.True(player.DamageSmoke);
    }

    [Fact]
    public void EmptyGunFiresNothingAndAGiftKeepsTheBullet()
    {
        Play();
        Aim(-60, 0);
        SpawnBullet gun = Character;
        // With zero type-0 ammo, holding the mouse for 30 frames must spawn no bullet.
        gun.type0BuleColt = 0;
        Input.HoldMouse(0, true);
        Frames(30);
        Assert.Equal(0, Count("Bullet(Clone)"));

        // A fixed seed makes the gift's effect repeatable: type-1 ammo becomes 10 and CountBullets
        // stays 0.
        Random.InitState(2);
        Spawn(EnemyPrefab.GetComponent<NewBehaviourScript>().giftt_Prefab, Vector3.zero);
        Frames(2);
        Assert.Equal(10, gun.type1BuleColt);
        Assert.Equal(0, gun.CountBullets);
        gun.type0BuleColt = 5;
        Frames(30);
        Assert.True(Count("Bullet(Clone)") > 0);
        Assert.Equal(0, Count("Rocket(Clone)"));
        Assert.Equal(10, gun.type1BuleColt);
    }

    [Fact]
    public void SpawnPointsPastFourTakeTheWay2Route()
    {
        Play();
        Frames(1);
        // Seed 1 fixes which spawn points the four CreateEnemy calls use.
        Random.InitState(1);
        var waves = Find("Manage").GetComponent<manage>();
        for (int i = 0; i < 4; i++)
        {
            waves.CreateEnemy();
        }
        // Only enemies standing exactly on Place5 to Place7 are tracked, keyed to their start.
        var late = Enumerable.Range(5, 3).Select(i => At("Place" + i)).ToList();
        var starts = Host.Objects.Where(o => o.name == "Enemy(Clone)" && late.Contains(o.transform.position)).ToDictionary(o => o, o => o.transform.position);
        Assert.NotEmpty(starts);
        Frames(10);
        Assert.All(starts, s =>
        {
            // Travel direction must match the direction to way2Point0 with an x-y dot product
            // above 0.99, about eight degrees.
            Vector3 moved = (s.Key.transform.position - s.Value).normalized, route = (At("way2Point0") - s.Value).normalized;
            Assert.True(moved.x * route.x + moved.y * route.y > 0.99f);
        });
    }

    [Fact]
    public void NoRouteGivesAnErrorPathAndTheChaserKeepsItsOldOne()
    {
        Host.Register(2, () =>
        {
            AstarPath grid = new GameObject("AstarPath").AddComponent<AstarPath>();
            grid.width = grid.depth = 20;
            // The four walls enclose the point (5, 5), while the target sits outside at (-5, -5).
            foreach ((float x, float y, float w, float h) in new[] { (5f, 8f, 7f, 1f), (5f, 2f, 7f, 1f), (2f, 5f, 1f, 7f), (8f, 5f, 1f, 7f) })
            {
                var wall = new GameObject("wall");
                wall.transform.position = new Vector3(x, y, 0);
                wall.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
            }
            var target = new GameObject("Target");
            target.transform.position = new Vector3(-5, -5, 0);
            var chaser = new GameObject("Chaser");
            chaser.AddComponent<Rigidbody2D>().gravityScale = 0;
            chaser.AddComponent<Seeker>();
            chaser.AddComponent<enemyai>().target = target.transform;
        });
        Host.Start(2);
        Frames(1);
        var chaser = Find("Chaser").GetComponent<enemyai>();
        Path first = chaser.path;
        Assert.False(first.error);
        // A direct request into the walled box must fail.
        Assert.True(Find("Chaser").GetComponent<Seeker>().StartPath(Vector3.zero, new Vector3(5, 5, 0), null).error);
        // Moving the target into the box for 40 frames must leave the chaser holding the same Path
        // object.
        Find("Target").transform.position = new Vector3(5, 5, 0);
        Frames(40);
        Assert.Same(first, chaser.path);
    }
}
