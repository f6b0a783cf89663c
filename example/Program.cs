// Plays the engine's part for one scene: sets it up as the scene file and the inspector would,
// then runs its frames and prints what happens.
// dotnet run --project example -- [genStyle] [floor]
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExampleScene
{
    /// <summary>
    /// The scene keeps these references so that Enemy can hand the bullet and coin templates to
    /// each enemy, and so that Main can reach the same objects again while the frames run.
    /// </summary>
    public GameObject camera;
    public GameObject player;
    public GameObject reticle;
    public GameObject manager;
    public GameObject basic;
    public GameObject tank;
    public GameObject breakableWall;
    public GameObject wall;
    public GameObject enemyBullet;
    public GameObject enemyBulletLarge;
    public GameObject goldCoin;
    public GameObject silverCoin;
    public GameObject debris;

    /// <summary>
    /// Engine.Clear runs first, so calling Build a second time starts from an empty scene. Objects
    /// made with new GameObject join the scene. Objects made with Engine.Prefab stay out of it and
    /// only serve as templates that scripts are given.
    /// </summary>
    public static ExampleScene Build(string genStyle, int floor)
    {
        Engine.Clear();
        ExampleScene scene = new ExampleScene();

        scene.camera = new GameObject("Main Camera");
        scene.camera.transform.position = new Vector3(0, 0, -10);
        scene.camera.AddComponent<CameraScript>();
        scene.camera.AddComponent<CameraShakeScript>();

        scene.player = new GameObject("Player Mask");
        scene.player.tag = "Player";
        PlayerScript playerScript = scene.player.AddComponent<PlayerScript>();
        playerScript.HP = 20;
        // The floor comes from the second command-line argument, or 1 if there is none.
        playerScript.currentFloor = floor;
        scene.player.AddComponent<Collider2D>();

        scene.reticle = new GameObject("Reticle");
        scene.reticle.transform.position = new Vector3(2, 1, 0);

        scene.manager = new GameObject("GameManager");
        scene.manager.AddComponent<GameManager>().genStyle = genStyle;

        // Bullets and coins must exist before the enemies are built further down. Enemy copies
        // these fields into each EnemyScript, so moving these lines below it would leave the
        // enemies holding null.
        scene.enemyBullet = Bullet("EnemyBullet", 6, 1);
        scene.enemyBulletLarge = Bullet("EnemyBulletLarge", 4, 2);
        scene.goldCoin = Coin("GoldCoin", 10);
        scene.silverCoin = Coin("SilverCoin", 5);

        // The debris is set up before the breakable wall for the same reason: the wall is handed
        // scene.debris.
        scene.debris = Engine.Prefab("Debris");
        DebriScript debriScript = scene.debris.AddComponent<DebriScript>();
        debriScript.force = 30;
        debriScript.rb2D = scene.debris.AddComponent<Rigidbody2D>();
        debriScript.col2D = scene.debris.AddComponent<Collider2D>();
        debriScript.col2D.radius = 0.2f;

        // The basic enemy is given speed 1.5 and the tank 1, and they start on opposite sides of
        // the player.
        scene.basic = scene.Enemy("Basic Enemy", "basic", new Vector3(3, 0, 0), 1.5f);
        scene.tank = scene.Enemy("Tank Enemy", "tank", new Vector3(-3, 2, 0), 1f);

        scene.breakableWall = new GameObject("Breakable Wall");
        scene.breakableWall.tag = "Breakable Wall";
        scene.breakableWall.transform.position = new Vector3(0, -2.5f, 0);
        BreakableWallScript breakable = scene.breakableWall.AddComponent<BreakableWallScript>();
        breakable.HP = 3;
        breakable.debris = scene.debris;
        breakable.spriteRenderer = scene.breakableWall.AddComponent<SpriteRenderer>();
        scene.breakableWall.AddComponent<Collider2D>();

        scene.wall = new GameObject("Wall");
        scene.wall.tag = "Wall";
        scene.wall.transform.position = new Vector3(-5, -5, 0);
        scene.wall.AddComponent<BuildWallScript>();
        scene.wall.AddComponent<SpriteRenderer>().enabled = false;
        scene.wall.AddComponent<Collider2D>();

        new GameObject("HP Bar").AddComponent<HPBARScript>();
        new GameObject("Music").AddComponent<DontDestroyOnLoad>();
        return scene;
    }

    /// <summary>
    /// The two enemy bullet templates differ only in name, speed and damage. The regular one has
    /// speed 6 and damage 1, the large one speed 4 and damage 2. Everything else, including a
    /// trigger collider of radius 0.2, is the same for both.
    /// </summary>
    static GameObject Bullet(string name, float speed, int damage)
    {
        GameObject bullet = Engine.Prefab(name);
        EnemyBulletScript script = bullet.AddComponent<EnemyBulletScript>();
        script.BulletSpeed = speed;
        script.damage = damage;
        script.LifeTime = 2;
        script.Distance = 0.5f;
        Collider2D collider = bullet.AddComponent<Collider2D>();
        collider.radius = 0.2f;
        collider.isTrigger = true;
        return bullet;
    }

    /// <summary>
    /// Each coin's value is handed to its CoinScript: 10 for gold and 5 for silver. Its trigger
    /// collider has radius 0.3.
    /// </summary>
    static GameObject Coin(string name, float value)
    {
        GameObject coin = Engine.Prefab(name);
        coin.AddComponent<CoinScript>().CoinValue = value;
        Collider2D collider = coin.AddComponent<Collider2D>();
        collider.radius = 0.3f;
        collider.isTrigger = true;
        return coin;
    }

    // An enemy, its HP label and its sprite
    GameObject Enemy(string name, string ai, Vector3 position, float speed)
    {
        // The HP label and the sprite are separate scene objects, not children of the enemy. They
        // are placed once, from the starting position.
        GameObject enemy = new GameObject(name);
        enemy.transform.position = position;
        EnemyScript script = enemy.AddComponent<EnemyScript>();
        script.currentAI = ai;
        script.movementSpeed = speed;
        script.EnemyRigidbody = enemy.AddComponent<Rigidbody2D>();
        script.EnemyBullet = enemyBullet;
        script.EnemyBulletLarge = enemyBulletLarge;
        script.GoldCoin = goldCoin;
        script.SilverCoin = silverCoin;

        GameObject label = new GameObject(name + " HP");
        // The label starts one unit above the enemy, for example at (3, 1, 0) for the basic enemy.
        label.transform.position = position + Vector3.up;
        // Main reads this TextMesh once a second to print the enemy's HP.
        script.HPTEXT = label.AddComponent<TextMesh>();
        label.AddComponent<FixRotation>();

        GameObject sprite = new GameObject(name + " Sprite");
        sprite.transform.position = position;
        sprite.AddComponent<BasicEnemySpriteScript>();
        return enemy;
    }

    /// <summary>
    /// Each component gets two decimals, so (3, 0, 0) prints as (3.00, 0.00, 0.00). ToString uses
    /// the current culture, so some cultures print a comma as the decimal sign.
    /// </summary>
    static string Show(Vector3 v)
    {
        return "(" + v.x.ToString("0.00") + ", " + v.y.ToString("0.00") + ", " + v.z.ToString("0.00") + ")";
    }

    public static void Main(string[] args)
    {
        // A floor argument that is not a whole number makes int.Parse throw before any frame runs.
        ExampleScene scene = Build(args.Length > 0 ? args[0] : "Style A", args.Length > 1 ? int.Parse(args[1]) : 1);
        PlayerScript player = scene.player.GetComponent<PlayerScript>();
        // 480 frames of 1/60 s each make 8 seconds of game time.
        for (int frame = 1; frame <= 8 * 60; frame++)
        {
            // After three seconds the player shoots the basic enemy and the breakable wall, four shots a second
            if (frame > 3 * 60 && frame % 15 == 0)
            {
                // The name lookup guards each call, so no damage is sent once the object can no
                // longer be found. The first shot lands on frame 195, and at most 20 shots follow
                // up to frame 480.
                if (GameObject.Find("Basic Enemy") != null)
                {
                    System.Console.WriteLine("Player shoots the basic enemy");
                    scene.basic.GetComponent<EnemyScript>().TakeDamage(1);
                }
                if (GameObject.Find("Breakable Wall") != null)
                {
                    System.Console.WriteLine("Player shoots the breakable wall");
                    scene.breakableWall.GetComponent<BreakableWallScript>().TakeDamage(1);
                }
            }
            Engine.Frame();
            // Scripts get Awake and Start only inside Engine.Frame, so the loaded scenes are
            // listed after the first frame, not before it.
            if (frame == 1)
            {
                System.Console.WriteLine("GameManager loaded: " + string.Join(", ",
                    Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name)));
            }
            // This runs every 60 frames, which prints "Second 1" through "Second 8".
            if (frame % 60 == 0)
            {
                System.Console.WriteLine("Second " + frame / 60 + ": player HP " + player.HP + ", coins " + player.coins);
                // Enemies that can no longer be found by name are left out of the report.
                foreach (GameObject enemy in new[] { scene.basic, scene.tank }.Where(e => GameObject.Find(e.name) != null))
                {
                    System.Console.WriteLine("  " + enemy.name + " " + enemy.GetComponent<EnemyScript>().HPTEXT.text + " at " + Show(enemy.transform.position));
                }
                // Objects whose names end in (Clone) are counted and grouped by name, so three
                // copies of the regular bullet show as "3 EnemyBullet(Clone)".
                System.Console.WriteLine("  camera at " + Show(scene.camera.transform.position) + "; in the scene: "
                    + string.Join(", ", Engine.objects.Where(o => o.name.EndsWith("(Clone)")).GroupBy(o => o.name).Select(g => g.Count() + " " + g.Key)));
            }
        }
    }
}
