// The start: the host's part. It builds the objects the game scene holds, then reads commands from
// standard input, one a line, runs the frames and passes on what the player types.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;

public static class Scene
{
    /// <summary>
    /// Seconds per frame of the wait command: wait 1 runs 1 / 0.02 = 50 frames.
    /// </summary>
    const float Step = 0.02f;

    public static void Main()
    {
        Load();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>
    /// Looks only at objects in the scene, so prefabs are never found; spawned copies carry the
    /// suffix (Clone).
    /// </summary>
    public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name);

    public static void Load()
    {
        // Keeps float.Parse and printed positions on a dot as decimal separator, whatever the
        // machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Clears objects, timers and time, so each test's call to Load starts from an empty scene.
        Engine.Reset();
        // Objects built with true are prefabs: they stay out of the scene and get no Awake until
        // Instantiate copies them.
        GameObject bomb = new GameObject("Bomb", true);
        bomb.AddComponent<SpriteRenderer>();
        bomb.AddComponent<Collider2D>();
        bomb.AddComponent<Explosionobject>();
        new GameObject("Bombs").AddComponent<Bombmanager>().Bomb = new[] { bomb };
        GameObject ice = new GameObject("Icepowerup", true);
        ice.AddComponent<SpriteRenderer>();
        ice.AddComponent<Collider2D>();
        ice.AddComponent<freezetramp>();
        new GameObject("Ice").AddComponent<icemanager>().Icepowerup = new[] { ice };
        GameObject big = new GameObject("Bigtramp", true);
        big.AddComponent<SpriteRenderer>();
        new GameObject("Big").AddComponent<biggertramp>().Bigtramp = new[] { big };
        new GameObject("Test").AddComponent<TEST>().Gameobjs = new() { bomb, ice, big };

        // NetworkManager spawns a copy of this player, named Player(Clone), whose trampoline is
        // still disabled.
        GameObject player = new GameObject("Player", true) { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<setlocaleplayer>();
        player.AddComponent<trampoline>().enabled = false;
        GameObject network = new GameObject("Network");
        network.AddComponent<NetworkManager>().playerPrefab = player;
        find_match match = network.AddComponent<find_match>();
        match.canvas = new GameObject("Canvas");
        match.loadingcanvas = new GameObject("Loading");
        match.loadingcanvas.SetActive(false);

        GameObject gameOver = new GameObject("GameOver");
        gameOver.SetActive(false);
        new GameObject("Killplayer").AddComponent<Killplayer>().panel = gameOver;
        new GameObject("Ground").AddComponent<Collider2D>();
        new GameObject("PlayServices").AddComponent<playServices>();
    }

    public static void Run(string line)
    {
        // Empty entries are dropped, so extra spaces are ignored and a blank line does nothing.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        GameObject target = w.Length > 1 ? Find(w[1]) : null;
        if (w[0] == "wait")
        {
            // Rounds to whole frames: wait 0.03 gives 1.5, rounded to 2 frames, and wait 0.005
            // runs none.
            for (int i = (int)Math.Round(float.Parse(w[1]) / Step); i > 0; i--) Engine.Frame(Step);
        }
        else if (w[0] == "axis") Input.horizontal = float.Parse(w[1]);
        else if (target == null) Console.WriteLine("No object named " + w.ElementAtOrDefault(1));
        else if (w[0] == "click")
        {
            // A fourth word that parses as an int is passed as an int, and any other fourth word
            // as a string; with no fourth word the method gets no argument.
            object arg = w.Length < 4 ? null : int.TryParse(w[3], out int n) ? n : w[3];
            // A zero-length frame: pending Starts run before the message, Updates and due timers
            // after it, and game time does not move.
            Engine.Frame(0, () => target.SendMessage(w[2], arg));
        }
        else if (w[0] == "touch")
        {
            // Two colliders meet: OTHER's enters the trigger of OBJECT's first child.
            Collider2D other = Find(w[2])?.GetComponent<Collider2D>();
            // Only the first child is touched.
            GameObject child = target.transform.childCount > 0 ? target.transform.GetChild(0).gameObject : null;
            if (other == null || child?.GetComponent<Collider2D>() == null) Console.WriteLine("Nothing to touch");
            else Engine.Frame(0, () => child.SendMessage("OnTriggerEnter2D", other));
        }
        else if (w[0] == "show")
        {
            Console.WriteLine($"{target.name} active={target.activeSelf} tag={target.tag} layer={target.layer} position={target.transform.position}");
            for (int i = 0; i < target.transform.childCount; i++) Console.WriteLine("  " + target.transform.GetChild(i).gameObject.name + " " + target.transform.GetChild(i).position);
        }
        else Console.WriteLine("Unknown command " + w[0]);
    }
}
