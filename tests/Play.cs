// Drives the game through the host's commands on a fresh save folder, and reads back what the
// scripts left in the scene and in the preferences.
using System;
using System.IO;
using System.Linq;
using Host;
using MoreMountains.MMInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public abstract class Play : IDisposable
    {
        readonly TextWriter console = Console.Out;
        readonly StringWriter output = new StringWriter();

        protected Play()
        {
            string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", folder);
            Console.SetOut(output);
            Store.Paid = false;
            Store.Owned.Clear();
            Engine.Reset();
            typeof(globaltimer).GetField("created", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
            Shell.Start();
        }

        /// <summary>Runs the commands and returns what they printed.</summary>
        protected string Run(params string[] commands)
        {
            int start = output.GetStringBuilder().Length;
            foreach (string command in commands)
            {
                Shell.Execute(command);
            }
            return output.ToString().Substring(start);
        }

        protected string Log => output.ToString();

        /// <summary>Loads a level, skips its cutscene and waits until the countdown shows 59.</summary>
        protected string Begin(string level)
        {
            return Run("load " + level, "click Cuttext SkipLine", "wait 3.3");
        }

        protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

        protected static T Get<T>(string name) where T : class => Obj(name).GetComponent<T>();

        protected static GameObject Obj(string name) => Engine.FindAny(name);

        protected static string TextOf(string name) => Obj(name).GetComponent<Text>().text;

        protected static string SpriteOf(string name) => Obj(name).GetComponent<Image>().sprite?.name;

        protected static bool IsOpen(string name) => Obj(name).GetComponent<MMPopup>().CurrentlyOpen;

        protected static int Pref(string key) => PlayerPrefs.GetInt(key);

        /// <summary>Saves values as an earlier session of the game would have left them.</summary>
        protected static void Saved(params (string key, int value)[] values)
        {
            foreach (var (key, value) in values)
            {
                PlayerPrefs.SetInt(key, value);
            }
        }

        public void Dispose()
        {
            Console.SetOut(console);
            Assert.Empty(Engine.Errors.Select(e => e.ToString()));
        }
    }
}
