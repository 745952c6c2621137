using System.IO;
using System.Linq;
using Pathfinding;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's scenes on the engine stand-in, frame by frame, as the host does.</summary>
public abstract class GameTest
{
    /// <summary>
    /// Runs before the first use of any GameTest subclass, so the scenes are registered before any
    /// test calls Host.Start.
    /// </summary>
    static GameTest() => Scenes.Register();

    /// <summary>Opens the game scene and lets time run, as its TimeScale button does.</summary>
    protected static void Play()
    {
        // The game scene opens with Time.timeScale at 0, as the second test checks, so without
        // TimeScale the frames stepped afterwards would pass with the game frozen.
        Host.Start(1);
        Player.this_.TimeScale();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame();
        }
    }

    protected static void PressE()
    {
        Input.PressKey(KeyCode.E);
        // One frame runs straight after the press so the scripts see the key before the caller
        // moves the character or asserts.
        Frames(1);
    }

    /// <summary>Puts the cursor on that world point: 6 pixels a unit, (0, 0) at the screen's centre.</summary>
    protected static void Aim(float x, float y) => Input.mousePosition = new Vector3(400 + 6 * x, 300 + 6 * y, 0);

    protected static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>
    /// Matches exact names over Host.Objects, so instantiated copies are counted under the name
    /// with "(Clone)" appended.
    /// </summary>
    protected static int Count(string name) => Host.Objects.Count(o => o.name == name);

    protected static SpawnBullet Character => Find("Character").GetComponent<SpawnBullet>();

    /// <summary>
    /// The copy's scripts run Awake inside Instantiate, so the returned object is set up before the
    /// next frame.
    /// </summary>
    protected static GameObject Spawn(GameObject prefab, Vector3 at) => Object.Instantiate(prefab, at, Quaternion.identity);

    protected static GameObject EnemyPrefab => Find("Manage").GetComponent<manage>().Enemey;

    protected static Vector3 At(string name) => Find(name).transform.position;
}

public class JobTests : GameTest
{
    [Fact]
    public void MenuButtonsSetTheAnimatorsAndStartLoadsTheGame()
    {
        Host.Start(0);
        var menu = Find("Menu").GetComponent<menumanag>();
        menu.StartAnim_();
        menu.CreadetAnim_();
        Assert.Equal(true, menu.StartAnim.Parameters["startButtun"]);
        Assert.Equal(true, menu.Creadetbuttun.Parameters["CreadetOpen"]);
        menu.Start_CloseAnim_();
        menu.Creadet_CloseAnim_();
        Assert.Equal(false, menu.StartAnim.Parameters["startButtun"]);
        Assert.Equal(false, menu.Creadetbuttun.Parameters["CreadetOpen"]);
        menu.StartButtun();
        // The game's Character is looked up only after one frame has run following StartButtun.
        Frames(1);
        Assert.NotNull(Find("Character"));
    }

    [Fact]
    public void GameOpensFrozenRunsOnTimeScaleAndGameOverFreezesIt()
    {
        Host.Start(1);
        Frames(1);
        Assert.Equal(0, Time.timeScale);
        Assert.Null(Find("LCD"));
        Assert.Same(Player.this_.cursorTexture, Cursor.texture);
        Player.this_.TimeScale();
        Assert.Equal(1, Time.timeScale);
        Player.this_.GameOver(true);
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("GameOver"));
        Player.this_.MenuBack();
        Frames(1);
        Assert.NotNull(Find("Menu"));
    }

    [Fact]
    public void CharacterWalksTowardAFarCursorAndTheOthersTurn()
    {
        Play();
        // The cursor sits 65 units right of the origin with forward input held; after 30 frames
        // the character should stand near x = 10, facing along +x.
        Aim(65, 0);
        Input.SetAxis("Vertical", 1);
        Frames(30);
        Transform character = Find("Character").transform;
        Assert.Equal(10, character.position.x, 1);
        Assert.Equal(1, character.right.x, 3);
        Assert.Equal(1f, Character.Anim.Parameters["letmove"]);
        Assert.Equal(55, At("Mover").x, 1);
        // The turret's right axis must match, to three places, the unit vector from the turret to
        // the cursor's world point (65, 0, 0).
        Vector3 turret = Find("Turret").transform.right, toCursor = (new Vector3(65, 0, 0) - At("Turret")).normalized;
        Assert.Equal(toCursor.x, turret.x, 3);
        Assert.Equal(toCursor.y, turret.y, 3);

        // With the cursor on the character's own x and Mouse X at 1, the character must stay at
        // 10, letmove must drop to 0 and the Mover's right axis must point well below horizontal.
        Aim(10, 0);
        Input.SetAxis("Mouse X", 1);
        Frames(10);
        Assert.Equal(10, character.position.x, 1);
        Assert.Equal(0f, Character.Anim.Parameters["letmove"]);
        Assert.True(Find("Mover").transform.right.y < -0.5f);
    }

    [Fact]
    public void HeldButtonFiresFromTheGunsAndFire2SwitchesThem()
    {
        Play();
        Aim(-60, 0);
        Input.HoldMouse(0, true);
        Frames(31);
        SpawnBullet gun = Character;
        Assert.InRange(gun.type0BuleColt, 15, 17);
        Assert.Equal("" + gun.type0BuleColt, gun.AmoGun.text);
        // Ammo left plus bullets in the scene must make 20, so every shot fired is still alive; 15
        // to 17 left means 3 to 5 shots in 31 frames.
        Assert.Equal(20 - gun.type0BuleColt, Count("Bullet(Clone)"));
        Assert.All(Host.Objects.Where(o => o.name == "Bullet(Clone)"), b => Assert.True(b.transform.position.x < 0));

        // Fire2 switches to the second gun, whose sprite and ammo image replace the first gun's.
        Input.PressButton("Fire2");
        Frames(30);
        Assert.Same(gun.gun2, gun.GunSprite.sprite);
        Assert.Null(Find("GunImage"));
        Assert.NotNull(Find("GunImage1"));
        Assert.Equal(1, gun.CountBullets);
        Assert.InRange(gun.type1BuleColt, 0, 2);
        Assert.Equal("" + gun.type1BuleColt, gun.AmoGun1.text);
        // Rockets follow the same rule with 5 rounds: 0 to 2 left means 3 to 5 rockets in the
        // scene.
        Assert.Equal(5 - gun.type1BuleColt, Count("Rocket(Clone)"));
    }

    [Fact]
    public void GiftsAddAmmoEnemiesAndTheMissileCostHealth()
    {
        Play();
        // Seeding makes the random rolls repeat between runs; the expected numbers hold for
        // System.Random's sequence from seed 2.
        Random.InitState(2);
        SpawnBullet gun = Character;
        // The gift prefab is taken from the enemy prefab's script; within three frames the gift
        // must be gone and the second gun's ammo must read 10, shown as "=10".
        Spawn(EnemyPrefab.GetComponent<NewBehaviourScript>().giftt_Prefab, Vector3.zero);
        Frames(3);
        Assert.Equal(10, gun.type1BuleColt);
        Assert.Equal("=10", gun.AmoGun1.text);
        Assert.Equal(0, Count("Gift(Clone)"));

        // An enemy spawned on the origin must cost 10 health and vanish; the bar fills by health
        // over 100, so 90 gives 0.9.
        Spawn(EnemyPrefab, Vector3.zero);
        Frames(3);
        Assert.Equal(90, gun.HealthChar);
        Assert.Equal(0.9f, gun.healthBar.fillAmount, 3);
        Assert.Equal(0, Count("Enemy(Clone)"));

        // With the Chaser moved onto the origin, 61 frames must take 5 more health, compared to
        // zero decimal places.
        Find("Chaser").transform.position = Vector3.zero;
        Frames(61);
        Assert.Equal(85, gun.HealthChar, 0);
        gun.HealthChar = 0.1f;
        Frames(3);
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("GameOver"));
    }

    [Fact]
    public void DarknessFallsThenWavesGrowAtThePlaces()
    {
        Play();
        // After 91 frames the level reads 0 and the darkness has set in: ground, car and house
        // animation off, the two point lights present.
        Frames(91);
        Assert.Equal("Level 0", Find("LevelText").GetComponent<Text>().text);
        Assert.Null(Find("GroundMat"));
        Assert.Null(Find("Car"));
        Assert.False(Find("House").GetComponent<Animator>().enabled);
        Assert.NotNull(Find("pointLiteChar"));
        Assert.NotNull(Find("pointLiteElectricBoX"));
        Assert.Null(Find("LCD"));

        // Shortening the wait makes the next frame spawn a wave, and each of its 5 enemies must
        // stand on one of Place0 to Place4, matched through Vector3's tolerant equality.
        Find("Manage").GetComponent<manage>().timeStartNextLevel = 0.001f;
        Frames(1);
        var places = Enumerable.Range(0, 5).Select(i => At("Place" + i)).ToList();
        var wave = Host.Objects.Where(o => o.name == "Enemy(Clone)").ToDictionary(o => o, o => o.transform.position);
        Assert.Equal(5, wave.Count);
        Assert.All(wave.Values, p => Assert.Contains(p, places));
        Frames(30);
        Assert.Equal("Level 1", Find("LevelText").GetComponent<Text>().text);
        // After 30 more frames each enemy must be over 4 units nearer wayPoint0 than where it
        // spawned.
        Assert.All(wave, e => Assert.True(Vector3.Distance(e.Key.transform.position, At("wayPoint0")) < Vector3.Distance(e.Value, At("wayPoint0")) - 4));

        // A direct CreateEnemy call, with no frame stepped, must raise the count from the 5 still
        // alive to 15.
        Find("Manage").GetComponent<manage>().CreateEnemy();
        Assert.Equal(15, Count("Enemy(Clone)"));
    }

    [Fact]
    public void EnemyWaitsForItsRouteWalksItAndDiesToShots()
    {
        Play();
        Random.InitState(2);
        // Spawned at Place2, the enemy must stay exactly there for 5 frames until setType(false)
        // is called.
        var walker = Spawn(EnemyPrefab, At("Place2")).GetComponent<NewBehaviourScript>();
        Frames(5);
        Assert.Equal(At("Place2"), walker.transform.position);
        walker.setType(false);
        Frames(120);
        Assert.True(Vector3.Distance(walker.transform.position, At("wayPoint1")) < Vector3.Distance(At("wayPoint0"), At("wayPoint1")));
        Frames(600);
        // The overloaded Object == reports a destroyed object as null while the reference itself
        // stays set, so Assert.Null would not see the destruction.
        Assert.True(walker == null);

        var target = Spawn(EnemyPrefab, new Vector3(-20, 40, 0)).GetComponent<NewBehaviourScript>();
        target.setType(false);
        GameObject[] guns = Character.BULLETS;
        // One bullet on the target brings HEALTH to 50; a second, after reseeding with 5, must
        // kill it and leave exactly one gift.
        Spawn(guns[0], target.transform.position);
        Frames(2);
        Assert.Equal(50, target.HEALTH);
        Random.InitState(5);
        Spawn(guns[0], target.transform.position);
        Frames(3);
        Assert.True(target == null);
        Assert.Equal(1, Count("Gift(Clone)"));

        // A rocket must kill at once, and so must the wall-explosion effect from the enemy
        // prefab's EffectBullet, spawned on a second enemy.
        var rocketTarget = Spawn(EnemyPrefab, new Vector3(-20, 40, 0));
        Spawn(guns[1], rocketTarget.transform.position);
        var blasted = Spawn(EnemyPrefab, new Vector3(-40, 40, 0));
        Spawn(EnemyPrefab.GetComponent<EffectBullet>().EffectWallExplosion, blasted.transform.position);
        Frames(3);
        Assert.True(rocketTarget == null);
        Assert.True(blasted == null);
    }

    [Fact]
    public void ShotsLeaveEffectsThatVanishAfterSevenSeconds()
    {
        Play();
        GameObject[] guns = Character.BULLETS;
        var bullet = Spawn(guns[0], new Vector3(35, 0, 0));
        var rocket = Spawn(guns[1], new Vector3(35, -10, 0));
        var enemy = Spawn(EnemyPrefab, new Vector3(-20, 40, 0));
        // The bullet, the rocket and the shot on the enemy must all be gone after two frames, each
        // leaving its effect at the exact point where it was spawned.
        var shot = Spawn(guns[0], enemy.transform.position);
        Frames(2);
        Assert.True(bullet == null && rocket == null && shot == null);
        Assert.Equal(new Vector3(35, 0, 0), At("EffectWall(Clone)"));
        Assert.Equal(new Vector3(35, -10, 0), At("EffectWallExplosion(Clone)"));
        Assert.Equal(new Vector3(-20, 40, 0), At("Effectblood(Clone)"));
        // 421 further frames must clear the wall and blood effects; the explosion effect is not
        // checked.
        Frames(421);
        Assert.Null(Find("EffectWall(Clone)"));
        Assert.Null(Find("Effectblood(Clone)"));
    }

    [Fact]
    public void ToolsRepairTheHouseInTurn()
    {
        Play();
        Player player = Player.this_;
        Transform character = player.transform;
        // Standing 10 units from the cable shows its hint; E then takes it as item 1 and holds it
        // at the hand position.
        character.position = At("Cable") + new Vector3(10, 0, 0);
        Frames(1);
        Assert.NotNull(Find("CableInfo"));
        PressE();
        Frames(1);
        Assert.Equal(1, player.item);
        Assert.Equal(player.HandPos.position, player.Cable.position);

        character.position = At("Fuse") + new Vector3(3, 0, 0);
        PressE();
        // The frame run by PressE already shows GroundMat and LCD; 10 more frames must start the
        // fire, hide both, leave the cable at (12, 12, 0) and show the fuse hint.
        Assert.NotNull(Find("GroundMat"));
        Assert.NotNull(Find("LCD"));
        Frames(10);
        Assert.True(player.Fire.activeSelf && player.DamagFire && !player.DamageSmoke);
        Assert.Null(Find("GroundMat"));
        Assert.Null(Find("LCD"));
        Assert.Equal(new Vector3(12, 12, 0), At("Cable"));
        Assert.NotNull(Find("FuseInfo"));

        character.position = At("Pichgooshty");
        PressE();
        PressE();
        Assert.Null(Find("Pichgooshty"));
        Assert.Null(Find("LCD"));

        // The Satl is taken, E at (-30, -25) hides its sprite, and E near the fire must put it
        // out, start the smoke and show the Satl again.
        character.position = At("Satl");
        PressE();
        character.position = new Vector3(-30, -25, 0);
        Frames(1);
        PressE();
        Assert.False(player.Satl.GetComponent<SpriteRenderer>().enabled);
        PressE();
        character.position = At("Fire") + new Vector3(5, 0, 0);
        Frames(1);
        PressE();
        Assert.True(!player.Fire.activeSelf && player.DamageSmoke && !player.DamagFire);
        Assert.True(player.Satl.GetComponent<SpriteRenderer>().enabled);

        // The Achar is taken, and E 8 units above the smoke must clear it along with both damage
        // flags.
        character.position = At("Achar");
        PressE();
        character.position = At("Smoke") + new Vector3(0, 8, 0);
        Frames(1);
        PressE();
        Assert.Null(Find("Smoke"));
        Assert.False(player.DamageSmoke || player.DamagFire);

        // With no smoke the used cable stays hidden at the fuse, and E there leaves it.
        character.position = At("Cable");
        PressE();
        character.position = At("Fuse") + new Vector3(3, 0, 0);
        Frames(1);
        PressE();
        PressE();
        // Taking the cable again and pressing E twice at the fuse must leave the hand empty.
        Assert.Equal(0, player.item);
    }

    [Fact]
    public void KidLosesHealthToSmokeFireAndEnemies()
    {
        Play();
        var kid = Find("Kid").GetComponent<healthKid>();
        // 60 frames under the opening smoke take 1/3 health; 60 under fire take a full 1 more,
        // from 100 - 1/3 to 99 - 1/3.
        Frames(60);
        Assert.Equal(100 - 1 / 3f, kid.HealthKid, 2);
        Player.this_.DamageSmoke = false;
        Player.this_.DamagFire = true;
        Frames(60);
        Assert.Equal(99 - 1 / 3f, kid.HealthKid, 2);
        float before = kid.HealthKid;
        Spawn(EnemyPrefab, At("Kid"));
        Frames(2);
        // An enemy on the kid takes 5 at once and the fire another 2/60 over the 2 frames; the bar
        // fills by health over 100.
        Assert.Equal(before - 5 - 2 / 60f, kid.HealthKid, 3);
        Assert.Equal(kid.HealthKid / 100, kid.HealthbarKid.fillAmount, 3);
        kid.HealthKid = 0.01f;
        Frames(2);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ChaserFollowsAnAStarPathAroundTheWall()
    {
        Play();
        // After one frame the Chaser already has a path from (0, 44, 0) to the origin.
        Frames(1);
        var chaser = Find("Chaser").GetComponent<enemyai>();
        var points = chaser.path.vectorPath;
        Assert.Equal(new Vector3(0, 44, 0), points[0]);
        Assert.Equal(Vector3.zero, points[points.Count - 1]);
        // No point may fall in the band |x| < 16, |y - 30| < 2, and at least one must lie 16 or
        // more from x = 0, so the path goes round the band's end.
        Assert.DoesNotContain(points, p => System.Math.Abs(p.x) < 16 && System.Math.Abs(p.y - 30) < 2);
        Assert.Contains(points, p => System.Math.Abs(p.x) >= 16);
        Frames(1200);
        // After 1200 frames the Chaser must have passed below y = 30 on the left side.
        Assert.True(chaser.transform.position.x < -14 && chaser.transform.position.y < 30);
    }

    [Fact]
    public void BackgroundOffsetFollowsTime()
    {
        Play();
        Frames(30);
        var scroll = Find("Background").GetComponent<ScrollUV>();
        Vector2 offset = scroll.GetComponent<Renderer>().material.mainTextureOffset;
        // The offset must equal elapsed time times each speed; after 30 frames the x offset comes
        // to 0.25.
        Assert.Equal(Time.time * scroll.scrollSpeed_X, offset.x, 5);
        Assert.Equal(Time.time * scroll.scrollSpeed_Y, offset.y, 5);
        Assert.Equal(0.25f, offset.x, 2);
    }

    [Fact]
    public void ReferenceHelpersGetNewGuidsAndLogThem()
    {
        var log = new StringWriter();
        TextWriter stdout = System.Console.Out;
        // Output is captured so the GUID messages can be checked, and restored in finally even
        // when an assertion fails, since Console.Out is shared by the whole process.
        System.Console.SetOut(log);
        try
        {
            Play();
            var helper = Find("AstarPath").GetComponent<UnityReferenceHelper>();
            // The copy made by Instantiate must get a GUID of its own, and both creations must be
            // logged.
            var copy = Spawn(helper.gameObject, Vector3.zero).GetComponent<UnityReferenceHelper>();
            Assert.False(string.IsNullOrEmpty(helper.GetGUID()));
            Assert.NotEqual(helper.GetGUID(), copy.GetGUID());
            Assert.Contains("Created new GUID - " + helper.GetGUID(), log.ToString());
            Assert.Contains("Created new GUID - " + copy.GetGUID(), log.ToString());
        }
        finally
        {
            System.Console.SetOut(stdout);
        }
    }
}
