// The scene Lvl_1, laid out in code as the Unity editor would have saved it.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the level's objects: a ground slab, holders for the Arduino and the displays, a Building
/// given five materials and six block prefabs, and a spawner wired to that Building. The spawner
/// gets two hidden UI objects; the first carries the game-over logic, which shares the Arduino
/// holder with the Building, and its restart button. SceneManager runs LayOut after the old scene's
/// objects are cleared, and spawn then points at the new spawner for the host and the tests.
/// </summary>
public static class Lvl_1
{
    public static spawner spawn;

    public static void LayOut()
    {
        var ground = new GameObject();
        ground.transform.position = new Vector3(0, 4.8f, 0);
        // A 60 by 1 by 60 slab centred at y 4.8, so its top face is at 4.8 + 0.5 = 5.3.
        ground.AddComponent<Renderer>().size = new Vector3(60, 1, 60);
        var log = ground.AddComponent<logghetto>();
        log.me = ground;
        log.name = "Ground";

        var arduino = new GameObject().AddComponent<ArduinoOwner>();
        new GameObject().AddComponent<DisplayScript>();

        var build = new GameObject().AddComponent<Building>();
        build.arduino = arduino;
        build.red = new Material();
        build.green = new Material();
        build.purple = new Material();
        build.blue = new Material();
        build.yellow = new Material();
        build.Rect = Block(2, 1, 1);
        build.halfCross = Block(3, 1, 2);
        build.bigSquare = Block(2, 1.6f, 2);
        build.littlesquare = Block(1, 1, 1);
        build.L = Block(2, 1.8f, 1);
        build.Egypt = Block(1, 2, 1);

        spawn = new GameObject().AddComponent<spawner>();
        spawn.build = build;
        spawn.UIP1 = new GameObject();
        spawn.UIP1.SetActive(false);
        spawn.UIP2 = new GameObject();
        spawn.UIP2.SetActive(false);
        var gameOver = spawn.UIP1.AddComponent<gameOverLogic>();
        gameOver.arduino = arduino;
        gameOver.restartButton = spawn.UIP1.AddComponent<Button>();
    }

    // A block prefab: an inactive object that Instantiate copies.
    static GameObject Block(float width, float height, float depth)
    {
        var block = new GameObject();
        block.AddComponent<Renderer>().size = new Vector3(width, height, depth);
        block.AddComponent<Rigidbody>();
        var movement = block.AddComponent<Movement>();
        movement.xVel = 4;
        movement.yVel = 4;
        movement.zVel = 4;
        movement.collisionSound = block.AddComponent<AudioSource>();
        // Inactive, so Engine neither messages nor simulates it; only the copies made by
        // Instantiate take part.
        block.SetActive(false);
        return block;
    }
}
