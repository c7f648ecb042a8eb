// The scenes as Unity would load them, built in code, and the typed input that the player's devices and NGUI's buttons give.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds one scene's objects and scripts in code, turns each typed line into device input, a
/// button message or a count of frames, and reports the screen as one status line. Engine is
/// static, so building a Scene drops the scripts of any Scene built before it.
/// </summary>
public class Scene {
    public readonly GameObject car;
    public readonly Material paint = new Material();
    public readonly Light neon;
    public Arac arac;
    public MonoBehaviour wheel;
    public Reklam promo;
    public SehirSecim maps;
    public Modifiye garage;
    /// <summary>
    /// The UI camera under UI Root and parent of every panel; it stays null in the driving level,
    /// so any button path typed there finds nothing.
    /// </summary>
    GameObject ui;
    GameObject[] buttonTargets;  // the objects whose scripts NGUI's buttons call

    /// <summary>
    /// Engine runs only objects active in the hierarchy, so an inactive object's scripts, and its
    /// children's, sit out every frame until it is shown.
    /// </summary>
    GameObject Obj(string name, GameObject parent = null, bool active = true) {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Each component gets its own new object; scripts join Engine as they are added, so the order
    /// of these calls is the order scripts run in each step of a frame.
    /// </summary>
    T Add<T>(string name, GameObject parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

    // What the driving level and the garage both hold: the car, its paint and neon, and ModifiyeKontrol.
    Scene(int level, int width, int height) {
        // Without this, a second scene built in one process, as the tests do, would keep running
        // the first scene's scripts and coroutines.
        Engine.Clear();
        // Makes float.Parse in Do and the status numbers use a dot whatever the machine's culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.loadedLevel = level;
        Application.levelAsked = Application.urlOpened = "";
        Screen.width = width;
        Screen.height = height;
        car = Obj("Car");
        var spoilers = Obj("spoilers", car);
        // spoiler1 to spoiler5, all hidden; the status reports the first shown one, or none.
        for (var i = 1; i < 6; i++) Obj("spoiler" + i, spoilers, false);
        Obj("tofa___ahin1", Obj("sahin", car));
        neon = Add<Light>("neon", car);
    }

    // ModifiyeKontrol, which both scenes hold last, then the loaded scene's first frame (Awake, Start).
    void Kontrol(UIRoot root) {
        var kontrol = Add<ModifiyeKontrol>("ModifiyeKontrol");
        kontrol.Car = car;
        kontrol.root = root;
        kontrol.renkMaterial = paint;
        kontrol.neon = neon;
        // This first frame also runs Update, coroutines and OnGUI, so the status printed right
        // after building already shows one whole frame.
        Engine.Frame();
    }

    public static Scene Level(int city, bool touch, int width = 1280, int height = 720) {
        var s = new Scene(1, width, height);
        s.Add<Cozunurluk>("Cozunurluk");
        s.arac = s.Add<Arac>("Arac");
        s.arac.elFreniSprite = s.Add<UISprite>("elFreni");
        s.arac.vitesKutusu = s.Add<UISprite>("vitesKutusu");
        var camera = s.Obj("Main Camera");
        camera.AddComponent<AudioSource>();
        s.arac.MainCamera = camera.AddComponent<CameraControl>();
        if (touch) {
            var wheel = s.Add<DireksiyonAndroid>("Direksiyon");
            wheel.direksiyonTexture = new Texture2D(256, 256);
            s.wheel = wheel;
        } else {
            var wheel = s.Add<Direksiyon>("Direksiyon");
            wheel.direksiyonTexture = new Texture2D(256, 256);
            s.wheel = wheel;
        }
        s.promo = s.Add<Reklam>("reklam");
        s.promo.panel = s.Add<UIPanel>("panel", s.promo.gameObject);
        // One-word lines in the level go to Arac and Reklam; a line is unknown only when neither
        // has a method of that name.
        s.buttonTargets = new[] { s.arac.gameObject, s.promo.gameObject };
        s.maps = s.Add<SehirSecim>("SehirSecim");
        s.maps.free = s.Obj("free", null, false);
        s.maps.drift = s.Obj("drift", null, false);
        // Set before the first frame so the scripts' Awake and Start already see the city.
        Menu.sehirSecim = city;
        s.Kontrol(null);
        return s;
    }

    public static Scene Garage(int width = 1280, int height = 720) {
        var s = new Scene(2, width, height);
        var m = s.garage = s.Add<Modifiye>("Modifiye");
        m.Car = s.car;
        m.renkMaterial = s.paint;
        m.neon = s.neon;
        m.garajKapisi = s.Obj("garajKapisi");
        s.buttonTargets = new[] { m.gameObject };
        var root = s.Add<UIRoot>("UI Root");
        // Must exist before the Panel calls below, which parent each panel to it; a path such as
        // renkpanel/red is walked from here.
        s.ui = s.Obj("Camera", root.gameObject);
        var renk = new[] { "black", "cyan", "darkblue", "green", "magenta", "purple", "red", "white", "yellow", "check", "geri" };
        m.icdispanel = s.Panel("icdispanel");
        m.dispanel = s.Panel("dispanel");
        m.spoilerpanel = s.Panel("spoiler", "spoiler1", "spoiler2", "spoiler3", "spoiler4", "spoiler5", "check", "geri");
        m.renkpanel = s.Panel("renkpanel", renk);
        // Skip(1) drops black, so the neon panel holds cyan to yellow plus check and geri.
        m.neonpanel = s.Panel("neonpanel", renk.Skip(1).ToArray());
        m.basmapanel = s.Panel("basmapanel", "geri");
        m.basmaSlider = s.Add<UISlider>("slider", m.basmapanel.gameObject);
        s.Kontrol(root);
        return s;
    }

    // A panel under the UI camera with its buttons; each choice button has its tick, "check", hidden.
    UIPanel Panel(string name, params string[] buttons) {
        var panel = Add<UIPanel>(name, ui);
        panel.gameObject.SetActive(name == "icdispanel");
        foreach (var b in buttons) {
            var button = Obj(b, panel.gameObject);
            // Each choice gets a hidden check child, which the status lists under ticks= once a
            // script shows it.
            if (b != "check" && b != "geri") Obj("check", button, false);
        }
        return panel;
    }

    // One typed line, then one frame (or the frames of `wait S`); the screen after it, or why the line was skipped.
    public string Do(string line) {
        // A blank line gives no words; its null first word matches no case but default, so it is
        // reported unknown.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var frames = 1;
        try {
            switch (w.FirstOrDefault()) {
            // A fourth word other than down or up, such as drag, moves the mouse with no press or
            // release; Input clears both after the frame.
            case "mouse" when w.Length == 4:
                Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
                Input.mouseDown = w[3] == "down";
                Input.mouseUp = w[3] == "up";
                break;
            case "touch" when w.Length == 5 && Enum.TryParse<TouchPhase>(w[4], true, out var phase):
                var touch = new Touch { fingerId = int.Parse(w[1]), position = new Vector2(float.Parse(w[2]), float.Parse(w[3])), phase = phase };
                // Keeps one touch per finger by replacing any with the same id; after the frame,
                // Input drops ended or cancelled touches and marks the rest stationary.
                Input.touches = Input.touches.Where(t => t.fingerId != touch.fingerId).Append(touch).ToArray();
                break;
            case "gear" when w.Length == 2:
                CarControl.gearInput = int.Parse(w[1]);
                break;
            case "wait" when w.Length == 2:
                // With deltaTime 0.02, wait 2.9 gives 145 frames and wait 0.2 gives 10; zero or a
                // negative time runs none.
                frames = (int)Math.Round(float.Parse(w[1]) / Time.deltaTime);
                break;
            case "slider" when w.Length == 2 && garage != null:
                garage.basmaSlider.value = float.Parse(w[1]);
                break;
            // The first word is the method sent to each button target; the optional second is a
            // slash path below ui, passed as the message's argument.
            case string handler when w.Length <= 2:
                var button = w.Length == 2 ? w[1].Split('/').Aggregate(ui?.transform, (t, n) => t?.FindChild(n))?.gameObject : null;
                // ToList makes every target get the message before Contains looks, instead of
                // stopping at the first one that takes it.
                if ((w.Length == 2 && button == null) || !buttonTargets.Select(o => o.SendMessage(handler, button)).ToList().Contains(true))
                    return "unknown: " + line;
                break;
            default:
                return "unknown: " + line;
            }
        } catch (FormatException) {
            return "unknown: " + line;
        }
        for (var i = 0; i < frames; i++) Engine.Frame();
        return Status();
    }

    public string Status() {
        var spoiler = car.transform.FindChild("spoilers").children.FirstOrDefault(t => t.gameObject.activeSelf)?.name ?? "none";
        var shown = $"spoiler={spoiler} paint={paint.color} neon={neon.color} lowering={car.transform.FindChild("sahin").FindChild("tofa___ahin1").localPosition.y:0.###} level={Application.levelAsked}";
        if (garage != null) {
            var panels = ui.transform.children.Where(p => p.gameObject.activeSelf).Select(p => p.name);
            // Lists each button whose check child is shown, as panel/button, e.g. renkpanel/red.
            var ticks = ui.transform.children.SelectMany(p => p.children.Where(b => b.FindChild("check")?.gameObject.activeSelf == true).Select(b => p.name + "/" + b.name));
            return $"panels={string.Join(",", panels)} door={garage.garajKapisi.transform.localPosition.y:0.#} ticks={string.Join(",", ticks)} {shown}";
        }
        var turn = wheel is Direksiyon ? Direksiyon.direksiyonEgim : DireksiyonAndroid.direksiyonEgim;
        return $"ileri={CarMain.ileri} elFreni={CarMain.elFreni} sprites={arac.elFreniSprite.spriteName},{arac.vitesKutusu.spriteName} wheel={turn:0.#} drawn={GUI.drawnTurn:0.#} camera={arac.MainCamera.view} horn={arac.MainCamera.audio.isPlaying} promo={promo.panel.gameObject.activeSelf} free={maps.free.activeSelf} drift={maps.drift.activeSelf} url={Application.urlOpened} {shown}";
    }
}
