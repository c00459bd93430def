// Replacement for the engine asset's managers, written from their callers in src/: level loading,
// the GameManager that keeps points, time scale, pause (a second Pause ends it) and points of
// entry, the GUIManager's time splash, one-shot sounds and the background music kept across scenes.
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MoreMountains.CorgiEngine
{
    public static class LoadingSceneManager
    {
        public static void LoadScene(string sceneToLoad)
        {
            // This stub loads the named scene directly, while the engine's LoadingSceneManager
            // first opens its loading screen scene and loads the target from there asynchronously.
            SceneManager.LoadScene(sceneToLoad);
        }
    }

    public class LevelManager : Singleton<LevelManager>
    {
        /// <summary>Leaving the level ends any pause, then the level is loaded.</summary>
        public virtual void GotoLevel(string levelName)
        {
            MMEventManager.TriggerEvent(new CorgiEngineEvent(CorgiEngineEventTypes.UnPause));
            LoadingSceneManager.LoadScene(levelName);
        }
    }

    public class GameManager : PersistentSingleton<GameManager>,
        MMEventListener<CorgiEnginePointsEvent>,
        MMEventListener<CorgiEngineTimeScaleEvent>,
        MMEventListener<CorgiEngineEvent>
    {
        public int Points;
        public bool Paused;
        public List<PointsOfEntryStorage> PointsOfEntry = new List<PointsOfEntryStorage>();
        protected float _timeScaleLeft;

        public virtual void StorePointsOfEntry(string levelName, int entryIndex, Character.FacingDirections facingDirection)
        {
            PointsOfEntry.RemoveAll(p => p.LevelName == levelName);
            PointsOfEntry.Add(new PointsOfEntryStorage(levelName, entryIndex, facingDirection));
        }

        public virtual void OnMMEvent(CorgiEnginePointsEvent pointsEvent)
        {
            Points = pointsEvent.PointsMethod == PointsMethods.Add ? Points + pointsEvent.Points : pointsEvent.Points;
        }

        public virtual void OnMMEvent(CorgiEngineTimeScaleEvent timeScaleEvent)
        {
            if (timeScaleEvent.TimeScaleMethod == TimeScaleMethods.Reset)
            {
                Time.timeScale = 1f;
                _timeScaleLeft = 0f;
                return;
            }
            Time.timeScale = timeScaleEvent.TimeScale;
            _timeScaleLeft = timeScaleEvent.TimeScaleMethod == TimeScaleMethods.For ? timeScaleEvent.Duration : 0f;
        }

        public virtual void OnMMEvent(CorgiEngineEvent engineEvent)
        {
            if (engineEvent.EventType == CorgiEngineEventTypes.Pause && !Paused)
            {
                Paused = true;
                Time.timeScale = 0f;
            }
            else if (engineEvent.EventType == CorgiEngineEventTypes.Pause || engineEvent.EventType == CorgiEngineEventTypes.UnPause)
            {
                Paused = false;
                Time.timeScale = 1f;
            }
        }

        protected virtual void Update()
        {
            if (_timeScaleLeft > 0f)
            {
                _timeScaleLeft -= Time.unscaledDeltaTime;
                if (_timeScaleLeft <= 0f)
                {
                    Time.timeScale = 1f;
                }
            }
        }

        protected virtual void OnEnable()
        {
            this.MMEventStartListening<CorgiEnginePointsEvent>();
            this.MMEventStartListening<CorgiEngineTimeScaleEvent>();
            this.MMEventStartListening<CorgiEngineEvent>();
        }

        protected virtual void OnDisable()
        {
            this.MMEventStopListening<CorgiEnginePointsEvent>();
            this.MMEventStopListening<CorgiEngineTimeScaleEvent>();
            this.MMEventStopListening<CorgiEngineEvent>();
        }
    }

    public class GUIManager : Singleton<GUIManager>
    {
        public GameObject TimeSplash;

        public virtual void SetTimeSplash(bool state)
        {
            if (TimeSplash != null)
            {
                TimeSplash.SetActive(state);
            }
        }
    }

    public class SoundManager : PersistentSingleton<SoundManager>
    {
        /// <summary>
        /// No sound setting is consulted here, so a non-null clip always plays, while the engine's
        /// SoundManager plays effects only while its sound effects setting is on.
        /// </summary>
        public virtual AudioSource PlaySound(AudioClip sfx, Vector3 location, bool Loop = false, float gain = 1f)
        {
            if (sfx == null)
            {
                return null;
            }
            var temporary = new GameObject("TempAudio");
            temporary.transform.position = location;
            AudioSource source = temporary.AddComponent<AudioSource>();
            source.clip = sfx;
            source.loop = Loop;
            source.volume = gain;
            source.Play();
            if (!Loop)
            {
                Destroy(temporary, sfx.length);
            }
            return source;
        }
    }

    public class BackgroundMusic : MonoBehaviour
    {
        public AudioClip SoundClip;

        protected virtual void Start()
        {
            foreach (BackgroundMusic earlier in FindObjectsOfType<BackgroundMusic>())
            {
                if (earlier != this)
                {
                    Destroy(earlier.gameObject);
                }
            }
            AudioSource source = GetComponent<AudioSource>() ?? gameObject.AddComponent<AudioSource>();
            source.clip = SoundClip;
            source.loop = true;
            source.Play();
            DontDestroyOnLoad(gameObject);
        }
    }
}
