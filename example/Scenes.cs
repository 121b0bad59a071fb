// The build list: each scene's objects built in code, as Unity would load them from its scene file.
// Sprites are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using SpacePirates;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Index order matches the list in Register, so "basics" loads scene 0, "sequences" 1 and
    /// "game" 2.
    /// </summary>
    public static readonly string[] names = { "basics", "sequences", "game" };
    // What each UI button's OnClick calls, by the button's name
    public static Dictionary<string, Action> clicks = new();

    /// <summary>
    /// Each call replaces Engine.scenes with a new list; Engine.Load calls the builder at the
    /// chosen index after clearing the objects.
    /// </summary>
    public static void Register() => Engine.scenes = new() { BuildBasics, BuildSequences, BuildGame };

    private static void BuildBasics()
    {
        var cubeA = new GameObject("CubeA").transform;
        var cubeB = new GameObject("CubeB").transform;
        cubeB.position = new(3, 0, 0);
        var basics = Add<Basics>("Basics");
        basics.cubeA = cubeA;
        basics.cubeB = cubeB;
    }

    private static void BuildSequences()
    {
        var target = new GameObject("Target").transform;
        Add<Sequences>("Sequences").target = target;
    }

    private static void BuildGame()
    {
        var control = Add<CameraControl>("Camera");
        control.transform.position = new(0, 2.86f, -10);
        control.speed = 0.05f;
        control.ySpeed = new() { min = -0.1f, max = 0.1f, gravity = 0.005f, boost = 0.01f };
        // The ship is a child of the camera, so it keeps the camera's position plus its own local
        // offset, which starts at zero.
        var ship = Add<Ship>("Ship", "Player", control);
        ship.shipSprites = Sprites("ship", 3);
        ship.gameObject.AddComponent<SpriteRenderer>();
        // The boost particles hang under the ship and, with playOnAwake off, do not start when the
        // object first wakes.
        control.boostSystem = Add<ParticleSystem>("Boost", null, ship);
        control.boostSystem.playOnAwake = false;
        ship.deathSystem = Add<ParticleSystem>("ShipDeath", null, control);
        ship.deathSystem.gameObject.AddComponent<DeathSystem>();
        // Inactive, so its particles play on awake only once the object is first activated.
        ship.deathSystem.gameObject.SetActive(false);
        control.startImage = new GameObject("StartImage");
        control.restartButton = new GameObject("RestartButton");
        control.restartButton.SetActive(false);
        // The table is static, so each build of the game scene overwrites this entry with the new
        // camera's method.
        clicks["RestartButton"] = control.RestartCurrentScene;
        var score = Add<GameController>("Score");
        score.scoreText = score.gameObject.AddComponent<Text>();
        // Each info image is stored on the ship inside the array initializer, then both are
        // deactivated.
        foreach(var image in new[] { ship.infoImage1 = Add<Image>("Info1"), ship.infoImage2 = Add<Image>("Info2") })
            image.gameObject.SetActive(false);
        for(int i = 1; i <= 2; i++)
        {
            var coin = Add<Coin>("Coin" + i, "Coin");
            coin.sprites = Sprites("coin", 4);
            coin.gameObject.AddComponent<SpriteRenderer>();
        }
        for(int i = 1; i <= 3; i++)
            Add<PickUp>("Upgrade" + i, "ShipUpgrade");
        Add<Acid>("Acid", "Deadly");
        Add<Guilotine>("Guilotine", "Deadly").dropAmount = 2;
        var spickyBall = Add<SpickyBall>("SpickyBall", "Deadly");
        for(int i = 0; i <= 2; i++)
            Add<Background>("Background" + i).position = i;
        // Prefabs, kept out of the scene
        var bullet = Add<Bullet>("Bullet", "Bullet");
        bullet.lifetime = 1;
        control.bulletPrefab = bullet.gameObject;
        control.bulletPrefab.AddComponent<Rigidbody2D>();
        spickyBall.deathPrefab = Add<ParticleSystem>("SpickyDeath").gameObject;
        spickyBall.deathPrefab.AddComponent<DeathSystem>();
        // Bullet and SpickyDeath are the last two objects created, so they are dropped from the
        // frame loop and from show while still serving as originals for Instantiate; any object
        // built after them would break this.
        Engine.objects.RemoveRange(Engine.objects.Count - 2, 2);
    }

    private static T Add<T>(string name, string tag = null, Component parent = null) where T : Component, new()
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent?.transform;
        return g.AddComponent<T>();
    }

    /// <summary>
    /// Names run from 0, so Sprites("coin", 4) gives coin0 to coin3.
    /// </summary>
    private static List<Sprite> Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToList();
}
