// Does the engine's part: builds the Market and Fight scenes as the editor would hold them, runs the
// Market's physics, and plays frames with the keys read from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Seconds of simulated time per played frame; the Market's physics step uses it both for
    /// gravity and for moving the player, so one frame at a horizontal speed of 2 moves the player
    /// 0.04.
    /// </summary>
    const float frameTime = 0.02f;
    const float gravity = 9.81f;

    /// <summary>
    /// Prints the state once after the first frame and again after each input line, stopping when
    /// ReadLine gives null at the end of input.
    /// </summary>
    static void Main()
    {
        Start();
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Play(line);
            Print();
        }
    }

    // Registers the scenes and plays the first frame, which loads the Market.
    public static void Start()
    {
        Engine.scenes["Market"] = BuildMarket;
        Engine.scenes["Fight"] = BuildFight;
        UnityEngine.SceneManagement.SceneManager.LoadScene("Market");
        // LoadScene only marks the Market as pending, so this keyless frame is the one that builds
        // it, sends Awake and Start to its scripts and runs its first physics step.
        Engine.Frame(null, false);
    }

    // "KEY [N]": the key is pressed on the first frame and held for N frames; an empty line is one frame.
    public static void Play(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            Engine.Frame(null, false);
            return;
        }
        // An unknown key name or a count that is no integer makes the parse throw; "RightArrow 10"
        // plays ten frames where GetKey sees RightArrow on all and GetKeyDown only on the first,
        // and a count of 0 or less plays nothing.
        KeyCode key = Enum.Parse<KeyCode>(words[0]);
        int frames = words.Length > 1 ? int.Parse(words[1]) : 1;
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(key, i == 0);
        }
    }

    /// <summary>
    /// Each scene load clears every object, so both scene builders call this to create the manager
    /// scripts again.
    /// </summary>
    static void Managers()
    {
        GameObject managers = new GameObject("Managers");
        managers.AddComponent<Controls>();
        managers.AddComponent<PlayerManager>();
        managers.AddComponent<FoeManager>();
        managers.AddComponent<SceneChanger>();
    }

    static void BuildMarket()
    {
        Managers();
        GameObject player = new GameObject("Player");
        Rigidbody2D rb = player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        Movements movements = player.AddComponent<Movements>();
        movements.groundCheck = new GameObject("GroundCheck", player);
        GroundCheck groundCheck = movements.groundCheck.AddComponent<GroundCheck>();
        GameObject ground = new GameObject("Ground");
        ground.layer = LayerMask.NameToLayer("Platform");
        Collider2D groundCollider = ground.AddComponent<Collider2D>();
        new GameObject("Main Camera").AddComponent<FollowPlayer>().player = player;
        new GameObject("Interactions").AddComponent<Interactions>();

        // Captured by the physics step and kept between frames, it is false again on each Market
        // load; as the player starts at y 0, a first step that moves it down lands it at once.
        bool onGround = false;
        Engine.physics = () =>
        {
            // Velocity is updated before position uses it: from rest one step gives a vertical
            // speed of -0.1962 and a drop of 0.003924.
            rb.velocity = new Vector2(rb.velocity.x, rb.velocity.y - gravity * frameTime);
            Vector3 position = player.transform.position + new Vector3(rb.velocity.x * frameTime, rb.velocity.y * frameTime, 0);
            bool wasOnGround = onGround;
            // The ground is the line y = 0; a step ending on or below it snaps the player back and
            // cancels the fall.
            onGround = position.y <= 0;
            if (onGround)
            {
                position.y = 0;
                rb.velocity = new Vector2(rb.velocity.x, 0);
                // Stay goes out on every grounded frame and Exit only on the first frame off the
                // ground; no Enter message is sent.
                groundCheck.Send("OnTriggerStay2D", groundCollider);
            }
            else if (wasOnGround)
            {
                groundCheck.Send("OnTriggerExit2D", groundCollider);
            }
            player.transform.position = position;
            // Transforms do not follow their parents here, so the ground check is moved with the
            // player by hand.
            movements.groundCheck.transform.position = position;
        };
    }

    static void BuildFight()
    {
        Managers();
        new GameObject("Foe").AddComponent<SpriteRenderer>();
        new GameObject("Dialogue").AddComponent<Text>();
        GameObject fightMenu = new GameObject("FightMenu");
        Label("Attack", fightMenu, 0, 0).text = "Attack";
        Label("Items", fightMenu, 1, 0).text = "Items";
        GameObject dropDown = new GameObject("DropDown", new GameObject("DropdownMenu"));
        // Hiding DropDown also hides the options and arrows made as its children, while
        // DropdownMenu itself stays active.
        dropDown.SetActive(false);
        Text[] options = { Label("Option1", dropDown, 0, 0), Label("Option2", dropDown, 0, -0.2f), Label("Option3", dropDown, 0, -0.4f) };
        GameObject[] arrows = { new GameObject("ArrowUp", dropDown), new GameObject("ArrowDown", dropDown) };
        FightSceneManager fightSceneManager = new GameObject("FightSceneManager").AddComponent<FightSceneManager>();
        fightSceneManager.fightMenu = fightMenu;
        fightSceneManager.dropDown = dropDown;
        Cursor cursor = new GameObject("Cursor").AddComponent<Cursor>();
        cursor.fightSceneManager = fightSceneManager;
        cursor.playerName = Label("PlayerName");
        cursor.foeHp = Label("FoeHp");
        cursor.playersHp = new[] { Label("MushiHp"), Label("KabutoHp") };
        cursor.dropDownTexts = options;
        cursor.dropDownArrows = arrows;
    }

    static Text Label(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject label = new GameObject(name, parent);
        label.transform.position = new Vector3(x, y, 0);
        return label.AddComponent<Text>();
    }

    // Adding 0 turns a rounded -0 into 0.
    static string Number(float value) => (Math.Round(value, 2) + 0).ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Lists every active object in creation order with its position, adding text, sprite, velocity
    /// and walking state only where it has those components.
    /// </summary>
    static void Print()
    {
        Console.WriteLine("scene " + Engine.active);
        foreach (GameObject o in GameObject.all.Where(o => o.activeInHierarchy))
        {
            Vector3 p = o.transform.position;
            string line = $"{o.name} ({Number(p.x)}, {Number(p.y)}, {Number(p.z)})";
            if (o.GetComponent<Text>() is Text text)
            {
                line += $" \"{text.text}\"";
            }
            if (o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
            {
                line += " sprite " + (sprite.sprite?.name ?? "none") + (sprite.flipX ? " flipX" : "");
            }
            if (o.GetComponent<Rigidbody2D>() is Rigidbody2D rb)
            {
                line += $" velocity ({Number(rb.velocity.x)}, {Number(rb.velocity.y)})";
            }
            // Without an Animator this gives null, which is not true, so nothing is added.
            if (o.GetComponent<Animator>()?.GetBool("isWalking") == true)
            {
                line += " isWalking";
            }
            Console.WriteLine(line);
        }
    }
}
