// The host's part: builds the scene in code, as the scene file would, and feeds it frames, input
// and triggers. Used by the example and by the tests.
using System.Collections.Generic;
using Dreamteck.Splines;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    /// <summary>
    /// One frame at 60 frames a second; Wait turns seconds into a count of these steps, so
    /// Wait(0.5f) runs 30 frames.
    /// </summary>
    public const float Frame = 1f / 60f;

    public readonly MoneyHoneyPlayer player;

    public readonly SplineFollower spline;

    public readonly UiManager ui;

    public readonly MouseDrag1 drag;

    /// <summary>
    /// Gates by the name given to Gate, so later commands can pair a gate with an earlier one and
    /// Trigger can find its collider; a second gate of the same name replaces the first in this
    /// map.
    /// </summary>
    private readonly Dictionary<string, OperationType> gates = new Dictionary<string, OperationType>();

    /// <summary>
    /// PlayerLoop and the input, clock and prefs are static, so Clear must run before any object is
    /// made, or a previous scene's objects would keep updating. Objects are registered as they are
    /// created, and this creation order is the order in which each frame updates them.
    /// </summary>
    public Scene()
    {
        PlayerLoop.Clear();
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 10f, -10f);
        camera.AddComponent<Camera>();

        GameObject runner = new GameObject("Runner");
        this.spline = runner.AddComponent<SplineFollower>();
        // A disabled follower gets no Update from PlayerLoop, so the runner stays where it is
        // while disabled.
        this.spline.enabled = false;
        GameObject body = Scene.Child("Player", runner);
        body.AddComponent<Collider>();
        MoneyHoneyPlayer p = body.AddComponent<MoneyHoneyPlayer>();
        this.player = p;
        p.spline = this.spline;
        p.PlayerAnim = new Animator[] { body.AddComponent<Animator>() };
        p.taptostart = new GameObject("taptostart");
        // All 37 outfit pieces start hidden, so only pieces that outfit triggers later switch on
        // show as active.
        p.Dresses = Scene.Many("Dresses", 37, body);
        foreach (GameObject dress in p.Dresses)
        {
            dress.SetActive(false);
        }
        p.otherPlayers = Scene.Many("otherPlayers", 9, body);
        p.Astronault = Scene.Many("Astronault", 5, body);
        p.CEO = Scene.Many("CEO", 4, body);
        p.FootballP = Scene.Many("FootballP", 4, body);
        p.Judge = Scene.Many("Judge", 5, body);
        p.NBA = Scene.Many("NBA", 4, body);
        p.President = Scene.Many("President", 4, body);
        p.Rapper = Scene.Many("Rapper", 5, body);
        p.Swat = Scene.Many("Swat", 5, body);
        p.Thief = Scene.Many("Thief", 4, body);
        p.CareerMoney = Scene.Many("CareerMoney", 61, body);
        p.bag = Scene.Many("bag", 2, body);
        p.MoneyParent = Scene.Child("MoneyParent", body);
        // Each effect plays on awake, as the scene's particle systems do, until Start stops it.
        p.cashParticleWin = Scene.Effect("cashParticleWin", body);
        p.cashParticleLoose = Scene.Effect("cashParticleLoose", body);
        p.DressChangeParticle = Scene.Effect("DressChangeParticle", body);
        p.waterfx = Scene.Effect("waterfx", body);
        p.mudfx = Scene.Effect("mudfx", body);
        p.statusText = Scene.Child("statusText", body).AddComponent<TextMesh>();
        p.totalCash = new GameObject("totalCash").AddComponent<Text>();
        // The gauge image gets its own parent object, because the state line and the jump test
        // show and hide the gauge through that parent.
        p.gaugeImg = Scene.Child("gaugeImg", new GameObject("gauge")).AddComponent<Image>();
        p.CamFollow = new GameObject("CamFollow");
        p.finishCam = new GameObject("finishCam");
        p.finishGirl = new GameObject("finishGirl");

        this.ui = new GameObject("UiManager").AddComponent<UiManager>();
        this.ui.failScreen = new GameObject("failScreen");
        this.ui.failScreen.SetActive(false);
        this.ui.levelCompleteScreen = new GameObject("levelCompleteScreen");
        this.ui.levelCompleteScreen.SetActive(false);

        GameObject dragged = new GameObject("MouseDrag1");
        dragged.transform.position = new Vector3(0f, 0f, 5f);
        this.drag = dragged.AddComponent<MouseDrag1>();
        // One frame runs Start and then Update on each enabled MonoBehaviour of an active object.
        // Start is what stops the effects that Effect set playing, so the scene is in its loaded
        // state only after this step.
        PlayerLoop.Step(Scene.Frame);
    }

    /// <summary>
    /// The parent is set while the new object is still at the origin, so the child's world position
    /// equals its parent's.
    /// </summary>
    private static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// Names are the prefix plus the index, so Many("bag", 2, body) makes bag0 and bag1 under body.
    /// </summary>
    private static GameObject[] Many(string name, int count, GameObject parent)
    {
        GameObject[] all = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            all[i] = Scene.Child(name + i, parent);
        }
        return all;
    }

    private static ParticleSystem Effect(string name, GameObject parent)
    {
        ParticleSystem effect = Scene.Child(name, parent).AddComponent<ParticleSystem>();
        effect.Play();
        return effect;
    }

    /// <summary>
    /// The tap-to-start button's click; a hidden button takes none.
    /// </summary>
    public void Tap()
    {
        if (this.player.taptostart.activeSelf)
        {
            // Calls PlayGame straight away, with no frame stepped, so the state printed afterwards
            // shows only what PlayGame itself changed.
            MoneyHoneyPlayer.instance.PlayGame();
        }
    }

    /// <summary>
    /// The touch and the Mouse X axis last for exactly one frame and are cleared afterwards. A
    /// phase or a drag therefore acts once per call, and the next frame sees no touch.
    /// </summary>
    public void Touch(TouchPhase phase, float dx)
    {
        Input.touches = new UnityEngine.Touch[] { new UnityEngine.Touch { phase = phase } };
        Input.axes["Mouse X"] = dx;
        PlayerLoop.Step(Scene.Frame);
        Input.touches = new UnityEngine.Touch[0];
        Input.axes.Clear();
    }

    public void Wait(float seconds)
    {
        // Rounding rather than truncating keeps float error from losing a frame: 0.3 / Frame may
        // come out a hair under 18 and still gives 18 steps. Any wait shorter than half a frame
        // runs no frame at all.
        for (int i = 0; i < (int)System.Math.Round(seconds / Scene.Frame); i++)
        {
            PlayerLoop.Step(Scene.Frame);
        }
    }

    /// <summary>
    /// Tags the gate "opera" and links the two gates of a pair in both directions. When OTHER names
    /// no earlier gate, the lookup throws after the new object already exists. The frame stepped at
    /// the end runs the new gate's Start before it is returned.
    /// </summary>
    public OperationType Gate(string name, type_operation type, int number, string other = null)
    {
        GameObject gate = new GameObject(name);
        gate.tag = "opera";
        gate.AddComponent<Collider>();
        OperationType operation = gate.AddComponent<OperationType>();
        operation.type = type;
        operation.number = number;
        if (other != null)
        {
            operation.other_collider = this.gates[other];
            this.gates[other].other_collider = operation;
        }
        this.gates[name] = operation;
        PlayerLoop.Step(Scene.Frame);
        return operation;
    }

    /// <summary>
    /// The player's trigger meets the gate of that name, or else a new object with that tag.
    /// </summary>
    public void Trigger(string message, string tag)
    {
        // Gate names take precedence over tags. For any other tag, each call makes a fresh object,
        // so two "Cash" triggers are two separate colliders.
        Collider other;
        if (this.gates.ContainsKey(tag))
        {
            other = this.gates[tag].GetComponent<Collider>();
        }
        else
        {
            GameObject gameObject = new GameObject(tag);
            gameObject.tag = tag;
            other = gameObject.AddComponent<Collider>();
        }
        // The message goes to every component on the player's body that has a method of that name,
        // and the frame that follows lets Updates and due coroutines react.
        this.player.gameObject.SendMessage(message, other);
        PlayerLoop.Step(Scene.Frame);
    }

    /// <summary>
    /// Sets the cursor and calls OnMouseDrag directly without stepping a frame, so only the drag
    /// handler runs.
    /// </summary>
    public void Mouse(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0f);
        this.drag.gameObject.SendMessage("OnMouseDrag");
    }
}
