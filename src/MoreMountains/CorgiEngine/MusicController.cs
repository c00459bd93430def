 /*
  * On start, activates NewMusic when no active object named BackgroundMusic is found, or when that
  * object's AudioSource clip name differs from the SoundClip name on NewMusic's BackgroundMusic
  * component; a matching name leaves NewMusic off.
  */
 using UnityEngine;
namespace MoreMountains.CorgiEngine
{
    public class MusicController : MonoBehaviour
    {
        public GameObject NewMusic;
        private GameObject OldMusic;
        // Use this for initialization
        void Start()
        {
            OldMusic = GameObject.Find("BackgroundMusic");
            if (OldMusic)
            {
                if (OldMusic.activeSelf)
                {
                    // Clips are compared by name only, so two different assets sharing a name
                    // count as a match.
                    if (NewMusic.GetComponent<BackgroundMusic>().SoundClip.name != OldMusic.GetComponent<AudioSource>().clip.name)
                    {
                        NewMusic.SetActive(true);
                    }
                }
            }
            else
            {
                NewMusic.SetActive(true);
            }

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
