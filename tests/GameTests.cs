/*
 * Runs the game scripts inside the stub engine and checks their behaviour frame by frame. Each
 * test builds a scene with ExampleScene.Build, giving a generation style and a floor, then steps
 * Engine.Frame directly or through Frames and FramesUntilFound. It then asserts on object names,
 * positions, labels, rotations and loaded scenes. Every frame is 1/60 s of game time, so frame
 * counts and frame windows below translate directly into seconds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Counts the collisions that reach its object
public class Hits : MonoBehaviour
{
    /// <summary>
    /// Each OnCollisionEnter2D adds one, and the stub's Contacts sends that only when a pair starts
    /// touching, so this counts separate contacts rather than frames of contact.
    /// </summary>
    public int count;

    /// <summary>
    /// Private is enough, since Engine.Send finds lifecycle methods with NonPublic binding.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        count++;
    }
}

// Each test builds the example's scene; an empty genStyle loads no chunks
public class GameTests
{
    /// <summary>
    /// Each call advances game time by Time.deltaTime, so 60 calls are one second.
    /// </summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// Returns how many frames ran before an object with exactly that name appeared: 0 if it
    /// already exists, 200 if it never does. A range assertion on the result then fails rather than
    /// the loop spinning forever.
    /// </summary>
    static int FramesUntilFound(string name)
    {
        int frame = 0;
        while (GameObject.Find(name) == null && frame < 200)
        {
            Engine.Frame();
            frame++;
        }
        return frame;
    }

    // Enemies

    [Fact]
    public void EnemyLabelShowsFloorScaledHpAndFollowsDamage()
    {
        ExampleScene scene = ExampleScene.Build("", 2);
        // Labels are read only after one frame, once Awake and Start have run. At floor 2 the
        // basic enemy expects 6, against the 3 it shows at floor 1 in the zero-HP test.
        Engine.Frame();
        EnemyScript basic = scene.basic.GetComponent<EnemyScript>();
        Assert.Equal("HP: 6 / 6", basic.HPTEXT.text);
        Assert.Equal("HP: 20 / 20", scene.tank.GetComponent<EnemyScript>().HPTEXT.text);
        basic.TakeDamage(2);
        // The label is checked only after a further frame, so an update made in Update as well as
        // one made inside TakeDamage passes.
        Engine.Frame();
        Assert.Equal("HP: 4 / 6", basic.HPTEXT.text);
    }

    [Fact]
    public void EnemyAndSpriteFaceThePlayerAndActivateWithinFiveUnits()
    {
        ExampleScene scene = ExampleScene.Build("", 1);
        EnemyScript basic = scene.basic.GetComponent<EnemyScript>();
        basic.movementSpeed = 0;
        Transform sprite = GameObject.Find("Basic Enemy Sprite").transform;
        Frames(60);
        Assert.True(basic.isAIActive);
        Assert.Equal(180f, scene.basic.transform.eulerAngles.z, 0.5f);
        Assert.Equal(180f, sprite.eulerAngles.z, 0.5f);
        // Moving the player to (3, 10, 0) puts it more than five units from the enemy, and
        // isAIActive must then turn false.
        scene.player.transform.position = new Vector3(3, 10, 0);
        Frames(60);
        Assert.False(basic.isAIActive);
        Assert.Equal(90f, scene.basic.transform.eulerAngles.z, 0.5f);
        Assert.Equal(90f, sprite.eulerAngles.z, 0.5f);
        // Out of range they stand still and fire nothing; back in range they start again
        Vector3 tank = scene.tank.transform.position;
        // Two seconds out of range: the tank must not move at all, and no enemy bullet may exist
        // anywhere.
        Frames(120);
        Assert.Equal(tank, scene.tank.transform.position);
        Assert.DoesNotContain(Engine.objects, o => o.name.StartsWith("EnemyBullet"));
        scene.player.transform.position = new Vector3();
        // Once the player is back at the origin, the first bullet must appear within 17 to 43
        // frames, about 0.28 to 0.72 s.
        Assert.InRange(FramesUntilFound("EnemyBullet(Clone)"), 17, 43);
    }

    [Fact]
    public void BasicEnemyMovesStopsFiresThenMovesTheOtherWay()
    {
        ExampleScene scene = ExampleScene.Build("", 1);
        Rigidbody2D body = scene.basic.GetComponent<EnemyScript>().EnemyRigidbody;
        Engine.Frame();
        // After one frame the speed is 1.5 units per second, with x not positive.
        Assert.Equal(1.5f, Vector2.Distance(body.velocity, new Vector2()), 0.001f);
        Assert.True(body.velocity.x <= 0.001f);
        // Adds the frame run above, so 18 to 44 counts from the first frame of the scene.
        int frames = 1 + FramesUntilFound("EnemyBullet(Clone)");
        Assert.InRange(frames, 18, 44);
        Transform bullet = GameObject.Find("EnemyBullet(Clone)").transform;
        // The bullet must take the enemy's position and rotation while the prefab stays at the
        // origin, so Instantiate must be given the enemy's pose rather than the prefab being
        // moved.
        Assert.Equal(scene.basic.transform.position, bullet.position);
        Assert.Equal(scene.basic.transform.rotation, bullet.rotation);
        Assert.Equal(Vector3.zero, scene.enemyBullet.transform.position);
        // While it fires the enemy stands still.
        Assert.Equal(new Vector2(), body.velocity);
        // Runs until the enemy moves again; its x velocity must then be at or above zero, the
        // other way from its first move.
        while (body.velocity.x == 0 && body.velocity.y == 0)
        {
            Engine.Frame();
        }
        Assert.True(body.velocity.x >= -0.001f);
    }

    [Fact]
    public void TankWaitsMovesThenFiresTheLargeBullet()
    {
        ExampleScene scene = ExampleScene.Build("", 1);
        Frames(31);
        // After 31 frames the tank is still at its start, and it must have moved after frame 32.
        Assert.Equal(new Vector3(-3, 2, 0), scene.tank.transform.position);
        Engine.Frame();
        Assert.NotEqual(new Vector3(-3, 2, 0), scene.tank.transform.position);
        // The large bullet must appear at frame 90 to 92 in all, about 1.5 s from the start.
        Assert.InRange(32 + FramesUntilFound("EnemyBulletLarge(Clone)"), 90, 92);
    }

    [Fact]
    public void EnemyAtZeroHpDropsAGoldOrSilverCoinAndIsGone()
    {
        HashSet<string> dropped = new HashSet<string>();
        // The coin kind varies between runs, so up to 30 fresh scenes are built, stopping early
        // once both names have been seen; the final assert needs exactly two distinct names.
        for (int run = 0; run < 30 && dropped.Count < 2; run++)
        {
            ExampleScene scene = ExampleScene.Build("", 1);
            EnemyScript basic = scene.basic.GetComponent<EnemyScript>();
            Engine.Frame();
            // Three damage empties the floor-1 basic enemy, and the object must be gone after the
            // next frame, since destroyed objects leave the list at the frame's end.
            basic.TakeDamage(3);
            Engine.Frame();
            Assert.Null(GameObject.Find("Basic Enemy"));
            GameObject coin = Assert.Single(Engine.objects, o => o.name.EndsWith("Coin(Clone)"));
            Assert.Equal(scene.basic.transform.position, coin.transform.position);
            dropped.Add(coin.name);
            // A further hit on the removed enemy must leave the label at 0 of 3, not go below
            // zero.
            basic.TakeDamage(1);
            Engine.Frame();
            Assert.Equal("HP: 0 / 3", basic.HPTEXT.text);
        }
        Assert.Equal(2, dropped.Count);
    }

    // Level generation and scene loads

    [Theory]
    [InlineData("Style A", "PartN[ABC]", "PartS[ABC]", "PartE[ABC]", "PartW[ABC]",
        "PartN(C[123]|T|Shop)", "PartS(C[123]|T|Shop)", "PartE(C[123]|T|Shop)", "PartW(C[123]|T|Shop)")]
    [InlineData("Style B", "N[123][ABC]", "Z[123][ABC]", "X[123][ABC]", "L(CA[1-8]|SA1|TA1)",
        "L(CB[1-8]|SB1|TB1)", "LC(C[1-8]|CS1|CT1)", "Style B Exit")]
    [InlineData("Four Row", "Row1(Large|Small)1", "Row1Hallway1", "Row1(Large|Small)2", "Row1Hallway2",
        "Row1(Large|Small)3", "Row1Hallway3", "Row1(Large|Small)4")]
    [InlineData("")]
    public void GameManagerLoadsOneChunkPerSlotAdditively(string genStyle, params string[] slots)
    {
        ExampleScene.Build(genStyle, 1);
        Engine.Frame();
        // Each slot is a regular expression matched whole against the scene at that load position,
        // so the order of loads is checked as well as the names. The empty style passes no slots
        // and so expects no scenes.
        Assert.Equal(slots.Length, SceneManager.sceneCount);
        for (int i = 0; i < slots.Length; i++)
        {
            Assert.Matches("^(" + slots[i] + ")$", SceneManager.GetSceneAt(i).name);
        }
        Assert.NotNull(GameObject.Find("Player Mask"));
    }

    [Fact]
    public void StyleBCanPickEveryStepAndRoomChunk()
    {
        ExampleScene scene = ExampleScene.Build("", 1);
        GameManager manager = scene.manager.GetComponent<GameManager>();
        for (int i = 0; i < 200; i++)
        {
            // Clearing all six loaded flags before each call lets LoadChunksStyleB pick again
            // every time.
            manager.SlotStep1Loaded = manager.SlotStep2Loaded = manager.SlotStep3Loaded = false;
            manager.SlotR1Loaded = manager.SlotR2Loaded = manager.SlotR3Loaded = false;
            manager.LoadChunksStyleB();
        }
        // sceneCount includes repeats, so the names are collapsed into a set; each listed name
        // must then have been loaded at least once in 200 calls.
        HashSet<string> loaded = Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name).ToHashSet();
        Assert.Subset(loaded, new HashSet<string> { "N3C", "Z3C", "X3C", "LSA1", "LTA1", "LTB1", "LCCT1" });
    }

    [Fact]
    public void GameManagerLocksTheFrameRate()
    {
        ExampleScene.Build("", 1);
        // The values are changed before each frame, so the test sees them set again on later
        // frames, not only once: 30 must be back to 60 after the next frame.
        Application.targetFrameRate = 0;
        QualitySettings.vSyncCount = 0;
        Engine.Frame();
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(1, QualitySettings.vSyncCount);
        Application.targetFrameRate = 30;
        Engine.Frame();
        Assert.Equal(60, Application.targetFrameRate);
    }

    [Fact]
    public void HpBarAndDontDestroyOnLoadObjectsOutliveASingleLoad()
    {
        ExampleScene.Build("", 1);
        Engine.Frame();
        // A Single load marks every object not kept by DontDestroyOnLoad as destroyed, and the
        // next frame removes those, so only kept objects stay findable.
        SceneManager.LoadScene("Next Floor", LoadSceneMode.Single);
        Engine.Frame();
        Assert.NotNull(GameObject.Find("HP Bar"));
        Assert.NotNull(GameObject.Find("Music"));
        Assert.Null(GameObject.Find("Player Mask"));
    }

    // Bullets and coins

    [Fact]
    public void EnemyBulletHurtsThePlayerAndShakesTheCamera()
    {
        ExampleScene scene = ExampleScene.Build("", 1);
        Engine.Frame();
        // A bullet 1.5 units right of the origin, turned 180 degrees, must within 10 frames hit
        // the player, leave the scene, lower HP to 19 and leave a shake of 0.03 to 0.075 s.
        Object.Instantiate(scene.enemyBullet, new Vector3(1.5f, 0, 0), Quaternion.Euler(0, 0, 180));
        Frames(10);
        Assert.Null(GameObject.Find("EnemyBullet(Clone)"));
        Assert.Equal(19, scene.player.GetComponent<PlayerScript>().HP);
        Assert.InRange(scene.camera.GetComponent<CameraShakeScript>().shakeDuration, 0.03f, 0.075f);
    }

    [Fact]
    public void EnemyBulletStopsAtWallsFliesPastOthersAndExpires()
    {
        ExampleScene scene = ExampleScene.Build("", 1);
        GameObject crate = new GameObject("Crate");
        crate.transform.position = new Vector3(20, 20, 0);
        crate.AddComponent<Collider2D>();
        Engine.Frame();
        Object.Instantiate(scene.enemyBulletLarge, new Vector3(-6.5f, -5, 0), Quaternion.Euler(0, 0, 0));
        Object.Instantiate(scene.enemyBulletLarge, new Vector3(-1.5f, -2.5f, 0), Quaternion.Euler(0, 0, 0));
        // This bullet starts one unit from the crate's plain collider and must still exist after
        // 60 frames, past x = 22. The other two are expected to be gone by then.
        GameObject passing = Object.Instantiate(scene.enemyBulletLarge, new Vector3(19, 20, 0), Quaternion.Euler(0, 0, 0));
        Frames(60);
        Assert.Same(passing, Assert.Single(Engine.objects, o => o.name == "EnemyBulletLarge(Clone)"));
        Assert.True(passing.transform.position.x > 22);
        // After 122 frames in all, about two seconds, the passing bullet must have expired.
        Frames(62);
        Assert.DoesNotContain(passing, Engine.objects);
    }

    [Fact]
    public void CoinsDriftToThePlayerAndAddUp()
    {
        ExampleScene scene = ExampleScene.Build("", 1);
        Engine.Frame();
        GameObject gold = Object.Instantiate(scene.goldCoin, new Vector3(2, 0, 0), Quaternion.Euler(0, 0, 0));
        Object.Instantiate(scene.silverCoin, new Vector3(0, -1.5f, 0), Quaternion.Euler(0, 0, 0));
        Engine.Frame();
        // One frame moved the gold coin from x = 2 to 1.96, which is 0.04 units per frame, or 2.4
        // units per second.
        Assert.Equal(1.96f, gold.transform.position.x, 0.0001f);
        Frames(120);
        Assert.Equal(15f, scene.player.GetComponent<PlayerScript>().coins);
        Assert.DoesNotContain(Engine.objects, o => o.name.EndsWith("Coin(Clone)"));
    }

    // Walls and debris

    [Fact]
    public void BreakableWallDarkensThenBreaksIntoFourSpreadingDebris()
    {
        ExampleScene scene = ExampleScene.Build("", 1);
        BreakableWallScript wall = scene.breakableWall.GetComponent<BreakableWallScript>();
        // Each shade is read before the next hit: 0.9 untouched, 0.7 after one hit, 0.6 after two.
        // The third hit must break the wall.
        foreach (float shade in new[] { 0.9f, 0.7f, 0.6f })
        {
            Engine.Frame();
            Assert.Equal(new Color(shade, shade, shade), wall.spriteRenderer.color);
            wall.TakeDamage(1);
        }
        Engine.Frame();
        Assert.Null(GameObject.Find("Breakable Wall"));
        List<GameObject> debris = Engine.objects.Where(o => o.name == "Debris(Clone)").ToList();
        Assert.Equal(4, debris.Count);
        // All four pieces start at the wall's position; 30 frames later they must all differ in
        // both position and rotation.
        Assert.All(debris, d => Assert.Equal(scene.breakableWall.transform.position, d.transform.position));
        Frames(30);
        Assert.Equal(4, debris.Select(d => d.transform.position).Distinct().Count());
        Assert.Equal(4, debris.Select(d => d.transform.rotation).Distinct().Count());
    }

    [Fact]
    public void DebrisMeetsThePlayerOnceThenPassesThrough()
    {
        ExampleScene scene = ExampleScene.Build("", 1);
        Hits playerHits = scene.player.AddComponent<Hits>();
        GameObject crate = new GameObject("Crate");
        crate.transform.position = new Vector3(10, 10, 0);
        crate.AddComponent<Collider2D>();
        Hits crateHits = crate.AddComponent<Hits>();
        Engine.Frame();
        GameObject piece = Object.Instantiate(scene.debris, Vector3.zero, Quaternion.Euler(0, 0, 0));
        // With force zero the piece stays where it is placed, so the loop alone moves it.
        piece.GetComponent<DebriScript>().force = 0;
        // Alternating between the player at the origin and the crate at (10, 10) parts each pair
        // every frame, so each visit is a new contact. The player must count 1 of its 2 visits and
        // the crate 2 of 2.
        foreach (Vector3 place in new[] { Vector3.zero, crate.transform.position, Vector3.zero, crate.transform.position })
        {
            piece.transform.position = place;
            Engine.Frame();
        }
        Assert.Equal(1, playerHits.count);
        Assert.Equal(2, crateHits.count);
    }

    [Fact]
    public void BuiltWallShowsAndMovesBackOnZ()
    {
        ExampleScene scene = ExampleScene.Build("", 1);
        Frames(2);
        Assert.True(scene.wall.GetComponent<Renderer>().enabled);
        Assert.Equal(-29f, scene.wall.transform.position.z);
    }

    // Camera and fixed rotation

    [Fact]
    public void CameraFollowsThePlayerTowardTheReticle()
    {
        ExampleScene scene = ExampleScene.Build("", 1);
        scene.camera.transform.position = new Vector3(1, 1, -10);
        Engine.Frame();
        scene.player.transform.position = new Vector3(4, 0, 0);
        scene.reticle.transform.position = new Vector3(4, 10, 0);
        Engine.Frame();
        Vector3 camera = scene.camera.transform.position;
        // From (1, 1, -10), one frame with the player at (4, 0) and the reticle at (4, 10) must
        // bring the camera to (5, 2.5) with z unchanged.
        Assert.Equal(5f, camera.x, 0.0001f);
        Assert.Equal(2.5f, camera.y, 0.0001f);
        Assert.Equal(-10f, camera.z, 0.0001f);
    }

    [Fact]
    public void CameraShakeIsCappedStaysWithinItsAmountAndEndsAtRest()
    {
        ExampleScene scene = ExampleScene.Build("", 1);
        CameraShakeScript shake = scene.camera.GetComponent<CameraShakeScript>();
        Engine.Frame();
        Vector3 rest = scene.camera.transform.position;
        // A duration of 1 must come back capped at 0.25 or less. It must stay positive through 15
        // frames, 0.25 s, while the offset's squared length stays within shakeAmount squared.
        shake.shakeDuration = 1;
        for (int frame = 0; frame < 15; frame++)
        {
            Engine.Frame();
            Assert.InRange(shake.shakeDuration, 0.001f, 0.25f);
            Vector3 offset = scene.camera.transform.position - rest;
            Assert.True(offset.x * offset.x + offset.y * offset.y + offset.z * offset.z <= shake.shakeAmount * shake.shakeAmount);
        }
        // After 19 frames, about 0.32 s, the shake must be exactly 0 and the camera back at its
        // rest position.
        Frames(4);
        Assert.Equal(0f, shake.shakeDuration);
        Assert.Equal(rest, scene.camera.transform.position);
    }

    [Fact]
    public void HpLabelKeepsItsRotationAgainstATurn()
    {
        ExampleScene.Build("", 1);
        Transform label = GameObject.Find("Basic Enemy HP").transform;
        Engine.Frame();
        // The label is turned between frames and must be back to the identity rotation after a
        // single frame.
        label.rotation = Quaternion.Euler(0, 0, 45);
        Engine.Frame();
        Assert.Equal(new Quaternion(0, 0, 0, 1), label.rotation);
    }
}
