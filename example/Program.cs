// Starts the scene and takes typed commands, one a line; after each it prints one line of state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Printed for an unknown command, a wrong number of words, or any input that fails to parse.
    /// </summary>
    private const string Usage = "commands: tap | touch PHASE DX | wait S | gate NAME TYPE NUMBER [OTHER] | enter X | stay X | exit X | mouse X Y";

    public static void Main()
    {
        Scene scene = new Scene();
        Console.WriteLine(Program.State(scene));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces collapse, so "wait   0.5" still splits into two words.
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                // The key joins the command word to its word count, so a command with the wrong
                // number of arguments falls to the default: "wait 0.5" gives "wait2", while "wait"
                // alone gives "wait1". An empty line has no word[0] and throws, which the catch
                // reports as usage.
                switch (word[0] + word.Length)
                {
                    case "tap1": scene.Tap(); break;
                    // Phase names must match the TouchPhase members (Began, Moved, Stationary,
                    // Ended) exactly, since Enum.Parse without ignoreCase is case-sensitive; a
                    // numeric string such as "1" is also accepted.
                    case "touch3": scene.Touch(Enum.Parse<TouchPhase>(word[1]), Program.Number(word[2])); break;
                    case "wait2": scene.Wait(Program.Number(word[1])); break;
                    case "gate4":
                    // The optional fifth word names an earlier gate to pair with this one; an
                    // unknown name throws and prints usage.
                    case "gate5": scene.Gate(word[1], Enum.Parse<type_operation>(word[2]), int.Parse(word[3]), word.Length > 4 ? word[4] : null); break;
                    case "enter2": scene.Trigger("OnTriggerEnter", word[1]); break;
                    case "stay2": scene.Trigger("OnTriggerStay", word[1]); break;
                    case "exit2": scene.Trigger("OnTriggerExit", word[1]); break;
                    case "mouse3": scene.Mouse(Program.Number(word[1]), Program.Number(word[2])); break;
                    // continue skips the state line, so only commands that ran print state.
                    default: Console.WriteLine(Program.Usage); continue;
                }
            }
            catch (Exception e)
            {
                // A fault in the game's own code is reported, as the engine's log would; anything else is a typing slip.
                Console.WriteLine(e is TargetInvocationException ? "error: " + e.InnerException.Message : Program.Usage);
                continue;
            }
            Console.WriteLine(Program.State(scene));
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same on any machine, whatever its decimal
    /// separator.
    /// </summary>
    private static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private static string State(Scene scene)
    {
        MoneyHoneyPlayer p = scene.player;
        // The nine figure groups are merged into one list, and only the hidden members are named
        // in the state line.
        GameObject[] figures = p.Astronault.Concat(p.CEO).Concat(p.FootballP).Concat(p.Judge).Concat(p.NBA).Concat(p.President).Concat(p.Rapper).Concat(p.Swat).Concat(p.Thief).ToArray();
        ParticleSystem[] effects = { p.cashParticleWin, p.cashParticleLoose, p.DressChangeParticle, p.waterfx, p.mudfx };
        GameObject[] shown = { p.taptostart, p.gaugeImg.transform.parent.gameObject, p.statusText.gameObject, p.MoneyParent, p.CamFollow, p.finishCam, p.finishGirl, scene.ui.failScreen, scene.ui.levelCompleteScreen };
        // A dress value of -1 means no ChangeDress pref has been stored yet.
        int dress = PlayerPrefs.GetInt("ChangeDress", -1);
        return "cash " + p.totalCash.text
            + " | status " + p.statusText.text + " " + p.statusText.color
            + " | gauge " + p.gaugeImg.fillAmount + " " + p.gaugeImg.color
            + " | speed " + scene.spline.followSpeed + " offset " + scene.spline.motion.offset.x + " runner " + scene.spline.transform.position
            + " | walk " + p.PlayerAnim[0].GetBool("walk") + " dive " + p.PlayerAnim[0].GetBool("dive")
            + " | shown " + Program.Names(shown, true)
            + " | CareerMoney " + p.CareerMoney.Count(o => o.activeSelf) + " bag " + p.bag.Count(o => o.activeSelf)
            + " | otherPlayers " + Program.Names(p.otherPlayers, true) + " | Dresses " + Program.Names(p.Dresses, true)
            + " | hidden " + Program.Names(figures, false)
            + " | playing " + string.Join(",", effects.Where(e => e.isPlaying).Select(e => e.gameObject.name))
            + " | ChangeDress " + (dress < 0 ? "unset" : dress.ToString())
            + " | drag " + scene.drag.transform.position;
    }

    /// <summary>
    /// With active false, this lists the names of the hidden objects instead of the shown ones.
    /// </summary>
    private static string Names(IEnumerable<GameObject> objects, bool active)
    {
        return string.Join(",", objects.Where(o => o.activeSelf == active).Select(o => o.name));
    }
}
