// The start: plays Unity's part, laying out the scene and turning typed lines into frames, input and contacts.
using System;
using System.Globalization;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Host
{
    static GameObject Make(string name, string tag = "Untagged") => new(name) { tag = tag };
    /// <summary>
    /// Setting activeSelf in the initializer skips SetActive, so no "hidden" line is printed.
    /// Components added later still get Awake at once.
    /// </summary>
    static GameObject Hidden(string name) => new(name) { activeSelf = false };

    public static void Build()
    {
        // Reset must come before anything is made. Each new object joins GameObject.all, and Find
        // returns the first name match, so objects left from an earlier Build would shadow the new
        // ones.
        Engine.Reset();
        CF2Input.controls.Clear();
        Make("Ads").AddComponent<AdsController>();

        var helicopter = Make("Helicopter").AddComponent<SkydiverController>();
        var diver = Hidden("SkyDiver");
        diver.transform.parent = helicopter.transform;
        diver.AddComponent<Rigidbody>();
        diver.AddComponent<Animator>();
        diver.AddComponent<Collider>();
        var fly = diver.AddComponent<flyObject>();
        helicopter.Helicopter = helicopter.gameObject;
        helicopter.SkyDiver = diver;
        helicopter.JumpButton = Hidden("JumpButton");
        helicopter.ParachuteButton = fly.parachuteButton = Hidden("ParachuteButton");
        fly.myCamera = Make("Camera");
        fly.myCamera.AddComponent<SmoothFollow>();
        fly.Parachute = Hidden("Parachute");
        fly.ObjectivePanel = Hidden("ObjectivePanel");
        fly.GameOverPanel = Hidden("GameOverPanel");
        fly.Loading = Hidden("Loading");

        var slider = Make("GravitySlider");
        // gravitySlider is assigned after AddComponent has already run Awake, so only Start or
        // later code can use it. player and rccCamera below are set the same way.
        slider.AddComponent<SkyDiverUI>().gravitySlider = slider.AddComponent<Slider>();
        foreach (var tag in new[] { "Start", "Destination", "Ground" }) Make(tag, tag).AddComponent<Collider>();

        Make("GameController").AddComponent<GameController>().player = Make("Player", "Player").AddComponent<Collider>().gameObject;
        Make("Map").AddComponent<MapCanvasController>();
        var car = Make("Car");
        car.transform.position = new Vector3(10, 0, 0);
        car.AddComponent<RCC_CarControllerV3>().enabled = false;
        car.AddComponent<SphereCollider>();
        var rccCamera = Hidden("RccCamera");
        rccCamera.AddComponent<RCC_Camera>();
        car.AddComponent<DrivingController>().rccCamera = rccCamera;
    }

    /// <summary>
    /// Invariant culture makes "0.1" parse the same under any machine locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    public static void Step(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // For "touch Car Player", a is Car and b is Player. With a single argument, both name the
        // same object. Other commands just get unused lookups, which are null when nothing
        // matches.
        GameObject a = GameObject.Find(words.ElementAtOrDefault(1)), b = GameObject.Find(words.LastOrDefault());
        switch (words.FirstOrDefault())
        {
            case "wait":
                // Each second is ten frames of 0.1 s, so "wait 3.9" runs 39 frames. Rounding keeps
                // a product just under a whole number from losing a frame.
                for (var frames = Math.Round(Number(words[1]) * 10); frames > 0; frames--) Engine.Frame(0.1f);
                break;
            case "input":
                // The words between the command and the value form the control name. "input
                // Joystick Move X 1" sets "Joystick Move X" to 1, and the value stays until the
                // next Build.
                CF2Input.controls[string.Join(' ', words[1..^1])] = Number(words[^1]);
                break;
            case "key":
                // The key counts as pressed only through the next frame, because Engine.Frame
                // empties Input.down at its end.
                Input.down.Add(Enum.Parse<KeyCode>(words[1]));
                break;
            case "slider":
                GameObject.Find("GravitySlider").GetComponent<Slider>().value = Number(words[1]);
                break;
            case "click":
                // The scripts of every active object are tried, whether enabled or not. Scripts
                // without a public method of that name are skipped, and the method is called with
                // no arguments.
                foreach (var script in GameObject.ActiveScripts()) script.GetType().GetMethod(words[1])?.Invoke(script, null);
                break;
            case "collide":
                Engine.Send(a, "OnCollisionEnter", new Collision { gameObject = b });
                break;
            case "touch":
                // Fires only when both objects are active and a's collider is enabled. The Car's
                // SphereCollider counts because GetComponent<Collider> matches subclasses. Enter
                // and Stay are sent back to back.
                if (a.activeSelf && b.activeSelf && a.GetComponent<Collider>().enabled)
                    foreach (var message in new[] { "OnTriggerEnter", "OnTriggerStay" }) Engine.Send(a, message, b.GetComponent<Collider>());
                break;
            case "show":
                Console.WriteLine($"{b.name}: active {b.activeSelf}, at {b.transform.position}, facing {b.transform.forward}, gravity {Physics.gravity}");
                break;
        }
    }

    static void Main()
    {
        Build();
        while (Console.ReadLine() is { } line) Step(line);
    }
}
