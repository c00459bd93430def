/*
 * Each time the object is enabled, copies the seconds value from the LevelTimer countdown into the
 * completetime2 text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MoreMountains.CorgiEngine
{
    public class pauseenable : MonoBehaviour {

        int seconds;
        string secstrings;

        void Start () {}

        void OnEnable() {
            seconds = GameObject.Find("LevelTimer").GetComponent<countdown>().seconds;
            secstrings = seconds.ToString();
            GameObject.Find("completetime2").GetComponent<Text>().text = secstrings;
        }

        void Update () {}
    }
}
