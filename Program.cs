// The start: the engine's part of a play session, which the editor's scene and the engine would do.
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Static so Main and the tests can read the character that Load builds; each Load replaces it.
    /// </summary>
    public static playercontrol player;

    public static void Load()
    {
        // Empties the scene, timers and started set and resets the clock, so a repeated Load
        // starts from time 0 with nothing left over.
        Engine.Clear();
        player = new GameObject("Character").AddComponent<playercontrol>();
        player.gameObject.AddComponent<Rigidbody>();
        player.speed = 10;
        player.cam = new GameObject("Main Camera");
        player.cam.AddComponent<followPlayer>().player = player.gameObject;
        player.can = new GameObject("Canvas");
        player.can.SetActive(false);
        player.scoreMenu = new GameObject("Score Menu");
        new GameObject("Background").AddComponent<BackgroundRepeat>().player = player.gameObject;
        var spawner = new GameObject("Spawn Manager").AddComponent<SpawnManager>();
        var platform = Prefab("Platform", "Ground");
        spawner.prefabs = new[] { platform, platform, platform, platform };
        spawner.keys = Prefab("Key", "Key");
    }

    // An inactive template stands for a prefab.
    static GameObject Prefab(string name, string tag)
    {
        var prefab = new GameObject(name) { tag = tag };
        prefab.AddComponent<DestroyOutofBounds>();
        // Kept inactive so the engine runs none of its components and Find skips it, while the
        // stub's Instantiate still makes active copies.
        prefab.SetActive(false);
        return prefab;
    }

    public static void Play(string line)
    {
        // For "touch Key", word is touch and rest is Key; a rest that parses, as in "right 1.5",
        // sets how long to run, otherwise one 1/64 s frame runs, and any word but right or left
        // sets the axis to 0.
        var word = line.Split(' ')[0];
        var rest = line[word.Length..].Trim();
        Input.axes["Horizontal"] = word == "right" ? 1 : word == "left" ? -1 : 0;
        // Space is held only for the first frame, because Engine.Run clears keys after each frame.
        Input.keys = word == "jump" ? [KeyCode.Space] : [];
        if (word == "touch" && GameObject.Find(rest) is GameObject touched)
        {
            player.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = touched });
        }
        Engine.Run(float.TryParse(rest, out var seconds) ? seconds : Time.deltaTime);
    }

    static void Main()
    {
        Load();
        // ReadLine gives null at the end of input, which ends the loop.
        while (System.Console.ReadLine() is string line)
        {
            Play(line);
            System.Console.WriteLine($"t={Time.time} player={player.transform.position} camera={player.cam.transform.position}" +
                $" score={player.score} onground={player.onground} gameOver={player.gameOver} objects={GameObject.scene.Count}");
        }
    }
}
