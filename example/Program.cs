// The game's start, doing the host's part: it builds the four scenes in code with blank
// placeholder art, and plays the commands read from standard input (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Program
{
    // The car body's material, painted in the car selection and driven in the race.
    static Material carBody;

    public static void Main() => Run(Console.In, Console.Out);

    public static void Run(TextReader input, TextWriter output)
    {
        // Each Run makes a new material and restarts Engine, which empties PlayerPrefs and the
        // scene's objects, so a second Run in the same process, as the tests do, starts without
        // the colour chosen in an earlier one.
        carBody = new Material { name = "carBody" };
        // The array's order is the build index: Engine.Start loads entry 0, and
        // Application.LoadLevelAsync(n) builds entry n, so 0 is the splash, 1 the menu, 2 the car
        // selection and 3 the race.
        Engine.Start(new Action[] { Splash, Menu, CarChoice, Race }, output);
        for (string line; (line = input.ReadLine()) != null;)
        {
            // RemoveEmptyEntries lets commands have extra spaces; an empty line gives no words, so
            // words[0] throws and the line is reported below.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (words[0])
                {
                    case "wait":
                        // Seconds become frames at 30 a second, and the loop runs while more than
                        // half a frame is left, so the count is rounded: wait 2.1 is 62.99… frames
                        // as a float and plays 63, while wait 0.01 plays none.
                        for (double frames = Number(words[1]) * 30; frames > 0.5; frames--)
                            Engine.Frame();
                        break;
                    case "tap":
                        Engine.Frame(new Vector2(Number(words[1]), Number(words[2])));
                        break;
                    case "key" when words[1] == "escape":
                        Engine.Frame(escape: true);
                        break;
                    case "drive":
                        // Only the race's car has a Rigidbody, so in the car selection this fails
                        // with the error line. The velocity stays until the next drive, and Engine
                        // moves the car by it every frame.
                        Find("car").rigidbody.velocity = new Vector3(Number(words[1]), 0, Number(words[2]));
                        break;
                    case "enter":
                        // The car's components get OnTriggerEnter with the named object's
                        // Collider, as if the car had driven into that trigger; an unknown name
                        // fails in Find first.
                        Find("car").SendMessage("OnTriggerEnter", Find(words[1]).GetComponent<Collider>());
                        break;
                    case "show":
                        Show(output);
                        break;
                    default:
                        throw new Exception("commands: wait S, tap X Y, key escape, drive VX VZ, enter NAME, show");
                }
            }
            catch (Exception e)
            {
                // A failed command is reported, and the next line is still read. An exception
                // thrown by a script inside a frame also lands here, which ends that frame and the
                // rest of a wait early.
                output.WriteLine("cannot do '" + line + "': " + e.Message);
            }
        }
    }

    /// <summary>
    /// Art is called without a length, so any texture array on the splash script is left empty.
    /// </summary>
    static void Splash() => Art(new GameObject("splash").AddComponent<splash>());

    static void Menu()
    {
        var menuObject = new GameObject("menu");
        menuObject.AddComponent<AudioSource>();
        // The menu's texture arrays get two entries, so its textures are drawn as mute[0] and
        // mute[1].
        Art(menuObject.AddComponent<menu>(), 2);
        Ads();
    }

    static void CarChoice()
    {
        var selection = new GameObject("carSelection");
        selection.AddComponent<AudioSource>();
        // The script paints the material shared with the race, which is how the colour chosen here
        // reaches scene 3.
        Art(selection.AddComponent<CarSelection>(), 6).carBody = carBody;
        // This car has only a renderer, so show can list its colour; it has no Rigidbody or Car
        // script.
        new GameObject("car").AddComponent<Renderer>().material = carBody;
    }

    static void Race()
    {
        var car = new GameObject("car");
        car.AddComponent<Rigidbody>();
        car.AddComponent<Renderer>().material = carBody;
        car.AddComponent<Car>();
        // The four-entry arrays give countingTexture[0] to [3], which the countdown draws in turn.
        var gui = Art(car.AddComponent<GameGUI>(), 4);
        gui.mainCamera = new GameObject("mainCamera");
        gui.mainCamera.AddComponent<Camera>();
        // CarCamera follows in LateUpdate, which Engine calls after it moves the bodies, so the
        // camera uses the car's position for this frame.
        gui.mainCamera.AddComponent<CarCamera>().target = car.transform;
        gui.frontCamera = new GameObject("frontCamera");
        gui.frontCamera.AddComponent<Camera>();
        gui.animationCamera = new GameObject("animationCamera");
        gui.animationCamera.AddComponent<Camera>();
        // The intro.
        gui.animationCamera.AddComponent<Animation>().length = 15;
        gui.block = new GameObject("block");
        gui.block.AddComponent<Renderer>().material = new Material { mainTexture = new Texture { name = "block" } };
        // The banner starts inactive, so Engine runs none of its components and show leaves it out
        // until a script activates it.
        gui.banner = new GameObject("banner") { active = false };
        gui.banner.AddComponent<Renderer>().material = new Material { name = "banner" };
        // These triggers are empty objects with a Collider; "enter NAME" looks them up by these
        // names.
        foreach (var trigger in new[] { "firstCheckPoint", "secondCheckPoint", "thirdCheckPoint", "Banner", "finishLine" })
            new GameObject(trigger).AddComponent<Collider>();
        Ads();
    }

    /// <summary>
    /// The tag lets scripts find this object with FindGameObjectWithTag. It is made after the
    /// scene's scripts, but those start only on the next frame, so it is already there when they
    /// do.
    /// </summary>
    static void Ads() => new GameObject("AdsManager") { tag = "AdsManager" }.AddComponent<AdsManager>();

    // Gives each texture, clip and font field a placeholder named after it; an array gets
    // `length` of them, named with their index.
    static T Art<T>(T script, int length = 0)
    {
        // Only public instance fields are filled. A Texture[] field gets `length` entries, which
        // is none by default, and fields of any other type are left as they are.
        foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (field.FieldType == typeof(Texture[]))
            {
                var textures = new Texture[length];
                for (int i = 0; i < length; i++)
                    textures[i] = new Texture { name = field.Name + "[" + i + "]" };
                field.SetValue(script, textures);
            }
            else if (field.FieldType == typeof(Texture) || field.FieldType == typeof(AudioClip) || field.FieldType == typeof(Font))
            {
                // Texture, AudioClip and Font all have parameterless constructors, so the
                // placeholder has the field's exact type.
                var placeholder = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
                placeholder.name = field.Name;
                field.SetValue(script, placeholder);
            }
        return script;
    }

    /// <summary>
    /// Engine.objects holds only the current scene, because each load clears it. The first object
    /// with the name wins.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.Find(o => o.name == name) ?? throw new Exception("no " + name + " in this scene");

    /// <summary>
    /// The invariant culture makes "2.1" parse the same on any machine's locale, and a bad number
    /// throws, which Run reports.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // The screen as the renderer would show it: cameras, painted objects, then the last frame's GUI.
    static void Show(TextWriter output)
    {
        // Positions are printed to one decimal and without trailing zeros, so the far chase camera
        // behind a car at the origin prints "0 6 -12".
        foreach (var o in Engine.objects)
            if (o.active && o.camera != null && o.camera.enabled)
                output.WriteLine(FormattableString.Invariant($"camera {o.name} at {o.transform.position.x:0.#} {o.transform.position.y:0.#} {o.transform.position.z:0.#}"));
        foreach (var o in Engine.objects)
            if (o.active && o.renderer != null)
                output.WriteLine("object " + o.name + " shows " + o.renderer.material.mainTexture?.name);
        // Show plays no frame of its own, so it repeats what OnGUI recorded in the last frame
        // played.
        foreach (var line in Engine.gui)
            output.WriteLine(line);
    }
}
