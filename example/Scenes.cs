/*
 * Builds the menu and the game as scene builders that the host calls when it loads a scene. Game
 * makes its prefabs first and takes them out of the scene, then builds the UI, the house, the
 * character, the kid, the walls, the spawn places, the routes and the other scripts, and writes
 * the references each script needs into its public fields. While a builder runs, the host wakes no
 * scripts, so every field set after AddComponent is already in place when Awake runs. The helpers
 * below create objects at world positions, add boxes and bodies, and fill effect references.
 */
using Pathfinding;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: the menu (build index 0) and the game (build index 1), built in code as the
/// editor's scenes would hold them. The camera shows x -66.7..66.7 and y -50..50 on an 800×600
/// screen, 6 pixels a unit: world (x, y) is screen pixel (400 + 6x, 300 + 6y).
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Index 0 is also the scene that Program starts with.
        Host.Register(0, Menu);
        Host.Register(1, Game);
    }

    static void Menu()
    {
        // Holds the three button animators as children, stacked 10 units apart at y 10, 0 and -10.
        menumanag menu = Make("Menu", 0, 0).AddComponent<menumanag>();
        menu.StartAnim = Make("StartButtun", 0, 10, menu.transform).AddComponent<Animator>();
        menu.Creadetbuttun = Make("CreadetButtun", 0, 0, menu.transform).AddComponent<Animator>();
        menu.ExitButtun = Make("ExitButtun", 0, -10, menu.transform).AddComponent<Animator>();
    }

    static void Game()
    {
        // The MainCamera tag is what Camera.main looks for; the half height of 50 times the 4:3
        // aspect gives the 66.7 half width.
        Camera camera = Make("MainCamera", 0, 0, null, "MainCamera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        camera.orthographicSize = 50;
        Make("Background", 0, 0).AddComponent<SpriteRenderer>().gameObject.AddComponent<ScrollUV>();

        // Prefabs, kept out of the scene.
        GameObject effectWall = Prefab(Make("EffectWall", 0, 0));
        GameObject effectBlood = Prefab(Make("Effectblood", 0, 0));
        // The 6 by 6 box is added before the object leaves the scene.
        GameObject explosion = Make("EffectWallExplosion", 0, 0, null, "explosion");
        Box(explosion, 6, 6);
        Prefab(explosion);
        GameObject gift = Make("Gift", 0, 0, null, "Gift");
        Box(gift, 2, 2);
        // Goes through Host.Prefab directly, so unlike the effects, the gift carries no destroy.
        Host.Prefab(gift);
        // Body gives each one a gravity-free Rigidbody2D and a square box, 1 unit for the bullet
        // and 1.5 for the rocket.
        GameObject bullet = Prefab(Body(Make("Bullet", 0, 0, null, "bullet"), 1));
        GameObject rocket = Prefab(Body(Make("Rocket", 0, 0, null, "Rocket"), 1.5f));
        GameObject enemy = Body(Make("Enemy", 0, 0, null, "enemy"), 3);
        enemy.AddComponent<NewBehaviourScript>().giftt_Prefab = gift;
        Effects(enemy.AddComponent<EffectBullet>(), effectWall, explosion, effectBlood);
        // Taken out of the scene only after its scripts and references are set; Host.Prefab
        // removes the whole object tree.
        Host.Prefab(enemy);

        // UI.
        Image gameOver = Make("GameOver", 0, 0).AddComponent<Image>();
        // Starts inactive, like the second gun image, and shows nothing until a script turns it
        // on.
        gameOver.gameObject.SetActive(false);
        Image healthBar = Make("HealthBar", 0, 0).AddComponent<Image>();
        Image healthBarKid = Make("HealthBarKid", 0, 0).AddComponent<Image>();
        Text ammo = Make("AmmoGun", 0, 0).AddComponent<Text>();
        Text ammo1 = Make("AmmoGun1", 0, 0).AddComponent<Text>();
        Image gunImage = Make("GunImage", 0, 0).AddComponent<Image>();
        Image gunImage1 = Make("GunImage1", 0, 0).AddComponent<Image>();
        gunImage1.gameObject.SetActive(false);
        Text levelText = Make("LevelText", 0, 0).AddComponent<Text>();

        // The house.
        GameObject ground = Make("GroundMat", 0, 0, Make("House", 0, 0).AddComponent<Animator>().transform);
        ground.AddComponent<SpriteRenderer>();
        GameObject car = Make("Car", 30, -40);
        car.AddComponent<SpriteRenderer>();
        GameObject lcd = Make("LCD", -30, 25);
        GameObject fire = Make("Fire", 30, -25);
        // Fire and the electric box light start inactive.
        fire.SetActive(false);
        GameObject lightBox = Make("pointLiteElectricBoX", 30, 25);
        lightBox.SetActive(false);

        // The character.
        GameObject character = Body(Make("Character", 0, 0), 4);
        Player player = character.AddComponent<Player>();
        SpawnBullet gun = character.AddComponent<SpawnBullet>();
        character.AddComponent<testScript>();
        GameObject lightChar = Make("pointLiteChar", 0, 0, character.transform);
        lightChar.SetActive(false);
        // GunPlace sits at world (3, -1), and the same object serves as firePlace.
        gun.GunPlace = Make("GunPlace", 3, -1, character.transform).transform;
        gun.firePlace = gun.GunPlace.gameObject;
        gun.GunSprite = Make("Gun", 1, -1, character.transform).AddComponent<SpriteRenderer>();
        gun.gun1 = new Sprite { name = "gun1" };
        gun.gun2 = new Sprite { name = "gun2" };
        // The gun starts with the gun1 sprite; BULLETS below lists the bullet and then the rocket.
        gun.GunSprite.sprite = gun.gun1;
        gun.Anim = character.AddComponent<Animator>();
        gun.healthBar = healthBar;
        gun.AmoGun = ammo;
        gun.AmoGun1 = ammo1;
        gun.GunImageSource = gunImage;
        gun.GunImageSource1 = gunImage1;
        gun.bulletPrefab = bullet;
        gun.BULLETS = new[] { bullet, rocket };

        player.cursorTexture = new Texture2D { name = "cursor" };
        player.Gameover = gameOver;
        player.HandPos = Make("HandPos", 2, 2, character.transform).transform;
        player.Fuse = Make("Fuse", 30, 25).transform;
        // Each info object sits 4 units above its item, for example Fuse at (30, 25) and FuseInfo
        // at (30, 29).
        player.FuseInfo = Make("FuseInfo", 30, 29);
        player.Cable = Make("Cable", 12, 12).transform;
        player.Cablefo = Make("CableInfo", 12, 16);
        player.Pichgooshty = Make("Pichgooshty", -15, 10).transform;
        player.PichgooshtyInfo = Make("PichgooshtyInfo", -15, 14);
        player.Achar = Make("Achar", 15, -10).transform;
        player.AcharInfo = Make("AcharInfo", 15, -6);
        player.Satl = Make("Satl", -15, -10).transform;
        player.Satl.gameObject.AddComponent<SpriteRenderer>();
        player.SatlInfo = Make("SatlInfo", -15, -6);
        player.bl = Make("bl", -35, -30).transform;
        player.tr = Make("tr", -25, -20).transform;
        player.GroundMat = ground;
        player.Car = car;
        player.Fire = fire;
        player.Smoke = Make("Smoke", 30, -25);
        player.LCD = lcd;

        // The kid, the walls and the waves.
        GameObject kid = Make("Kid", -55, 10);
        // The kid's box has no Rigidbody2D, so the grid scan blocks it like a wall, and trigger
        // checks pair it only with bodies.
        Box(kid, 6, 6);
        kid.AddComponent<healthKid>().HealthbarKid = healthBarKid;
        // A 30 by 2 wall across y 30 from x -15 to 15, and a 2 by 20 wall at x 35 from y -15 to 5.
        Wall(0, 30, 30, 2, effectWall, explosion, effectBlood);
        Wall(35, -5, 2, 20, effectWall, explosion, effectBlood);
        Transform place = Make("Place", 0, 0).transform;
        // Eight spawn points, named Place0 to Place7 under Place: five along x 62 from y -40 to
        // 40, and three along y -48.
        float[,] places = { { 62, -40 }, { 62, -20 }, { 62, 0 }, { 62, 20 }, { 62, 40 }, { 40, -48 }, { 0, -48 }, { -30, -48 } };
        for (int i = 0; i < places.GetLength(0); i++)
        {
            Make("Place" + i, places[i, 0], places[i, 1], place);
        }
        // Both routes end at (-55, 10), where the kid stands.
        Route("way", 30, 0, 0, 5, -55, 10);
        Route("way2", 20, -40, -30, -40, -55, 10);
        manage waves = Make("Manage", 0, 0).AddComponent<manage>();
        waves.LevelText = levelText;
        waves.Enemey = enemy;
        waves.GroundMat = ground;
        waves.Car = car;
        waves.LCD = lcd;
        waves.pointLiteChar = lightChar;
        waves.pointLiteElectricBoX = lightBox;

        // The other scripts: a mover, a cursor-facing turret, and the A* chaser behind the top wall.
        Make("Mover", 50, -45).AddComponent<MoveChar>();
        Make("Turret", -10, -30).AddComponent<rotat>();
        GameObject pathfinder = Make("AstarPath", 0, 0);
        // 66 by 50 nodes 2 units apart, centred on the origin, give node centres from x -65 to 65
        // and y -49 to 49. They are set before Awake scans the grid.
        AstarPath grid = pathfinder.AddComponent<AstarPath>();
        grid.width = 66;
        grid.depth = 50;
        grid.nodeSize = 2;
        pathfinder.AddComponent<UnityReferenceHelper>();
        // Starts at (0, 44), above the top wall, which spans y 29 to 31.
        GameObject chaser = Body(Make("Chaser", 0, 44, null, "missile"), 3);
        // With drag 5, each 0.02-second fixed step multiplies the velocity by 1 / 1.1.
        chaser.GetComponent<Rigidbody2D>().drag = 5;
        chaser.AddComponent<Seeker>();
        chaser.AddComponent<enemyai>().target = character.transform;
    }

    static GameObject Make(string name, float x, float y, Transform parent = null, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        // The parent is set before the position, so x and y are always world coordinates.
        obj.transform.parent = parent;
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    static void Box(GameObject obj, float width, float height) => obj.AddComponent<BoxCollider2D>().size = new Vector2(width, height);

    /// <summary>A Rigidbody2D without gravity and a square collider.</summary>
    static GameObject Body(GameObject obj, float size)
    {
        obj.AddComponent<Rigidbody2D>().gravityScale = 0;
        Box(obj, size, size);
        return obj;
    }

    /// <summary>Takes the object out of the scene after giving it destroy, as bullets and effects carry it.</summary>
    static GameObject Prefab(GameObject obj)
    {
        obj.AddComponent<destroy>();
        return Host.Prefab(obj);
    }

    static void Effects(EffectBullet effects, GameObject wall, GameObject explosion, GameObject blood)
    {
        effects.EffectWall = wall;
        effects.EffectWallExplosion = explosion;
        effects.Effectblood = blood;
    }

    static void Wall(float x, float y, float width, float height, GameObject effectWall, GameObject explosion, GameObject blood)
    {
        GameObject wall = Make("wall", x, y);
        Box(wall, width, height);
        Effects(wall.AddComponent<EffectBullet>(), effectWall, explosion, blood);
    }

    /// <summary>A route object of that tag whose children are its points, given as x, y pairs.</summary>
    static void Route(string tag, params float[] points)
    {
        Transform route = Make(tag, 0, 0, null, tag).transform;
        for (int i = 0; i < points.Length; i += 2)
        {
            // Reads the numbers in x, y pairs, so the count must be even; i / 2 names the points
            // 0, 1, 2 and so on.
            Make(tag + "Point" + i / 2, points[i], points[i + 1], route);
        }
    }
}
