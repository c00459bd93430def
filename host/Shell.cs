// The host's commands: load a scene, wait, click a button's method, press a button, move an
// object, show an object, list the saved preferences, name the scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MoreMountains.CorgiEngine;
using MoreMountains.InventoryEngine;
using MoreMountains.MMInterface;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Parses and runs the host's text commands against the running engine, printing one result or
    /// error line per command. Start hooks Scenes.Build to scene loads, then loads StartScreen and
    /// advances two seconds. The load, click and press commands act through Engine.Do or
    /// Engine.Press, and each is followed by one 1/60 s Engine.Step. After quit, every Execute call
    /// runs nothing and returns false.
    /// </summary>
    public static class Shell
    {
        /// <summary>
        /// One simulated frame at 60 frames per second; wait counts frames of this size.
        /// </summary>
        const float Frame = 1f / 60f;
        /// <summary>
        /// Set only by the quit command and reset by Start; while true, Execute ignores all input.
        /// </summary>
        static bool quit;

        /// <summary>Loads StartScreen and runs it for two seconds.</summary>
        public static void Start()
        {
            // Removing the handler before adding it keeps Build subscribed once, even if Start
            // runs again.
            SceneManager.sceneLoaded -= Scenes.Build;
            SceneManager.sceneLoaded += Scenes.Build;
            quit = false;
            Execute("load StartScreen");
            Execute("wait 2");
        }

        /// <summary>Runs one command and prints its result; false once the program quits.</summary>
        public static bool Execute(string line)
        {
            // Runs of spaces count as one separator, and words keep their case.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and any input after quit run nothing; the return value only reports
            // whether the program still runs.
            if (words.Length == 0 || quit)
            {
                return !quit;
            }
            try
            {
                switch (words[0])
                {
                    case "load": Load(words); break;
                    case "wait": Wait(Number(words[1])); break;
                    case "click": Click(words); break;
                    case "press":
                        Engine.Press(words[1]);
                        Engine.Step(Frame);
                        Console.WriteLine("pressed " + words[1]);
                        break;
                    case "move":
                        // Sets world x and y with z 0 and steps no frame, then prints the position
                        // read back.
                        Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), 0f);
                        Console.WriteLine("moved " + words[1] + " to " + Find(words[1]).transform.position);
                        break;
                    // The remaining words are joined, so names with spaces such as AchievementsSet
                    // (6) can be shown.
                    case "show": Show(Find(string.Join(" ", words.Skip(1)))); break;
                    case "prefs":
                        // Keys are sorted by ordinal comparison so the listing order does not
                        // depend on culture.
                        foreach (var pair in PlayerPrefs.All.OrderBy(p => p.Key, StringComparer.Ordinal))
                        {
                            Console.WriteLine(pair.Key + " = " + pair.Value);
                        }
                        break;
                    case "scene": Console.WriteLine("scene " + SceneManager.GetActiveScene().name); break;
                    case "quit":
                        Engine.Quit();
                        quit = true;
                        Console.WriteLine("bye");
                        break;
                    default: throw new ArgumentException("unknown command: " + words[0]);
                }
            }
            catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException || e is OverflowException || e is InvalidCastException)
            {
                // Only argument, index, format, overflow and cast failures become an error line,
                // and other exceptions leave Execute. An index failure comes from too few words
                // and prints "missing argument".
                Console.WriteLine("error: " + (e is IndexOutOfRangeException ? "missing argument" : e.Message));
            }
            return !quit;
        }

        static float Number(string word)
        {
            // Invariant culture makes "0.5" parse the same on every machine.
            return float.Parse(word, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The name is checked before Options is touched, so an unknown scene leaves the previous
        /// options in place.
        /// </summary>
        static void Load(string[] words)
        {
            if (!Scenes.Exists(words[1]))
            {
                throw new ArgumentException("no such scene: " + words[1]);
            }
            // Options are the key=value words after the name, as in load Robot5 players=1,2
            // jumbo=1. Words without exactly one = are dropped, and a repeated key makes
            // ToDictionary throw ArgumentException, printed as an error before anything loads.
            Scenes.Options = words.Skip(2).Select(w => w.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
            Engine.Do(() => SceneManager.LoadScene(words[1]));
            Engine.Step(Frame);
            Console.WriteLine("loaded " + words[1]);
        }

        static void Wait(float seconds)
        {
            // The frame count is seconds divided by Frame, rounded: wait 2 steps 120 frames, wait
            // 0.01 steps 1 (0.6 rounds to 1), and zero or negative waits step none.
            for (int i = 0; i < Math.Round(seconds / Frame); i++)
            {
                Engine.Step(Frame);
            }
            Console.WriteLine("waited " + seconds.ToString(CultureInfo.InvariantCulture) + "s");
        }

        static GameObject Find(string name)
        {
            // A null lookup becomes an ArgumentException, so the command prints "no such object"
            // instead of failing later.
            return Engine.FindAny(name) ?? throw new ArgumentException("no such object: " + name);
        }

        /// <summary>
        /// Searches the object's MonoBehaviours in order, then the GameObject itself, for a public
        /// instance method with the given name. The method must take one parameter when a fourth
        /// word is given and none otherwise, and the first match runs. Words after the fourth are
        /// ignored.
        /// </summary>
        static void Click(string[] words)
        {
            GameObject go = Find(words[1]);
            object[] targets = go.GetComponents<MonoBehaviour>().Cast<object>().Append(go).ToArray();
            foreach (object target in targets)
            {
                MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    .FirstOrDefault(x => x.Name == words[2] && x.GetParameters().Length == (words.Length > 3 ? 1 : 0));
                if (m == null)
                {
                    continue;
                }
                // Convert.ChangeType turns the fourth word into the parameter's type, so only
                // convertible types such as int, float, bool or string work. A failed conversion
                // is reported as an error line.
                object[] args = words.Length > 3 ? new[] { Convert.ChangeType(words[3], m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) } : null;
                // The call runs through Engine.Do and is followed by one frame before the report.
                Engine.Do(() => m.Invoke(target, args));
                Engine.Step(Frame);
                Console.WriteLine("clicked " + words[1] + " " + words[2]);
                return;
            }
            throw new ArgumentException("no method " + words[2] + " on " + words[1]);
        }

        /// <summary>
        /// Prints the name, whether the object is active in the hierarchy and its world position,
        /// then one part for each listed component found. Scale is added only when it is not (1, 1,
        /// 1).
        /// </summary>
        static void Show(GameObject go)
        {
            var parts = new List<string> { go.name, go.activeInHierarchy ? "active" : "inactive", "at " + go.transform.position };
            if (go.GetComponent<Text>() is Text text)
            {
                parts.Add("text \"" + text.text + "\" " + text.color);
            }
            if (go.GetComponent<Image>() is Image image)
            {
                parts.Add("image " + (image.sprite?.name ?? "none") + (image.enabled ? "" : " hidden") + " " + image.color + (image.material != null ? " material " + image.material.name : ""));
            }
            if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
            {
                parts.Add("sprite " + (sprite.sprite?.name ?? "none") + (sprite.flipX ? " flipX" : "") + (sprite.flipY ? " flipY" : "") + (sprite.material != null ? " material " + sprite.material.name : ""));
            }
            if (go.GetComponent<MMPopup>() is MMPopup popup)
            {
                parts.Add("popup " + (popup.CurrentlyOpen ? "open" : "closed"));
            }
            if (go.GetComponent<MMTouchButton>() is MMTouchButton button)
            {
                parts.Add("button " + (button.enabled ? "enabled" : "disabled"));
            }
            if (go.GetComponent<AudioSource>() is AudioSource audio)
            {
                // A missing clip leaves the name part empty; the play time shows only while the
                // source plays.
                parts.Add("audio " + audio.clip?.name + (audio.isPlaying ? " playing at " + audio.time.ToString("0.00", CultureInfo.InvariantCulture) + "s" : " stopped"));
            }
            if (go.GetComponent<Health>() is Health health)
            {
                parts.Add("health " + health.CurrentHealth + " lives " + health.CurrentLives);
            }
            if (go.transform.localScale != Vector3.one)
            {
                parts.Add("scale " + go.transform.localScale);
            }
            if (go.GetComponent<Camera>() is Camera camera)
            {
                parts.Add("size " + camera.orthographicSize.ToString("0.00", CultureInfo.InvariantCulture));
            }
            if (go.GetComponent<Renderer>() is Renderer renderer)
            {
                parts.Add("renderer " + (renderer.enabled ? "enabled" : "disabled"));
            }
            if (go.GetComponent<GameManager>() is GameManager manager)
            {
                parts.Add("points " + manager.Points + " time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
            }
            if (go.GetComponent<CharacterHandleWeapon>() is CharacterHandleWeapon weapons)
            {
                parts.Add("weapon " + (weapons.CurrentWeapon ? weapons.CurrentWeapon.name : "none"));
            }
            if (go.GetComponent<Inventory>() is Inventory inventory)
            {
                // Empty inventory slots print as "empty", and filled ones print their item's type
                // name.
                parts.Add("inventory [" + string.Join(" ", inventory.Content.Select(i => i == null ? "empty" : i.GetType().Name)) + "]");
            }
            Console.WriteLine(string.Join(", ", parts));
        }
    }
}
