/*
 * Plays one-shot sound effects through the shared CorgiEngine SoundManager instance. Each public
 * method takes no arguments and passes exactly one of the clip fields to PlaySound, at this
 * object's current position and with looping off. Only the gain differs between methods. Ready,
 * Click, Switch, Jump, Special, Hit, Die, Teleport and Countdown play at full gain 1. Checkpoint,
 * both coin sounds, Win, Lose and Stars play quieter, from 0.3 up to 0.5.
 */
using UnityEngine;
using UnityEngine.UI;
using MoreMountains.CorgiEngine;

public class soundclips : MonoBehaviour
{
    /// <summary>
    /// These public clips are serialized and set in the inspector; each one is read by the method
    /// of the same name.
    /// </summary>
    public AudioClip Ready;
    public AudioClip Hit;
    public AudioClip Die;
    public AudioClip CoinsEarn;
    public AudioClip CoinsLose;
    public AudioClip Teleport;
    public AudioClip Win;
    public AudioClip Lose;
    public AudioClip Stars;
    public AudioClip Countdown;
    public AudioClip Checkpoint;
    public AudioClip Jump;
    public AudioClip Special;
    public AudioClip Switch;
    public AudioClip Click;

    // Start is called before the first frame update
    void Start()
    {
      
    }
    /// <summary>
    /// SoundManager.Instance must exist when any of these methods is called, because the call goes
    /// through it directly with no null check.
    /// </summary>
    public void ReadySound()
    {
       MoreMountains.CorgiEngine.SoundManager.Instance.PlaySound(Ready, transform.position, Loop: false, gain: 1f);
    }

    public void ClickSound()
    {
       MoreMountains.CorgiEngine.SoundManager.Instance.PlaySound(Click, transform.position, Loop: false, gain: 1f);
    }

    public void SwitchSound()
    {
       MoreMountains.CorgiEngine.SoundManager.Instance.PlaySound(Switch, transform.position, Loop: false, gain: 1f);
    }

    public void JumpSound()
    {
       MoreMountains.CorgiEngine.SoundManager.Instance.PlaySound(Jump, transform.position, Loop: false, gain: 1f);
    }

    public void SpecialSound()
    {
       MoreMountains.CorgiEngine.SoundManager.Instance.PlaySound(Special, transform.position, Loop: false, gain: 1f);
    }

    public void CheckpointSound()
    {
       // Checkpoint plays at 0.3 gain, under a third of the full-gain sounds such as ReadySound.
       MoreMountains.CorgiEngine.SoundManager.Instance.PlaySound(Checkpoint, transform.position, Loop: false, gain: 0.3f);
    }

    public void HitSound()
    {
       MoreMountains.CorgiEngine.SoundManager.Instance.PlaySound(Hit, transform.position, Loop: false, gain: 1f);
    }

    public void DieSound()
    {
       MoreMountains.CorgiEngine.SoundManager.Instance.PlaySound(Die, transform.position, Loop: false, gain: 1f);
    }

    public void CoinsEarnSound()
    {
       // Both coin sounds use 0.5 gain, half of the default used by most methods.
       MoreMountains.CorgiEngine.SoundManager.Instance.PlaySound(CoinsEarn, transform.position, Loop: false, gain: 0.5f);
    }

    public void CoinsLoseSound()
    {
       MoreMountains.CorgiEngine.SoundManager.Instance.PlaySound(CoinsLose, transform.position, Loop: false, gain: 0.5f);
    }

    public void TeleportSound()
    {
       MoreMountains.CorgiEngine.SoundManager.Instance.PlaySound(Teleport, transform.position, Loop: false, gain: 1f);
    }

    public void WinSound()
    {
       // Win at 0.3 and Lose at 0.4 sound softer than the hit and die sounds, which play at 1.
       MoreMountains.CorgiEngine.SoundManager.Instance.PlaySound(Win, transform.position, Loop: false, gain: .3f);
    }

    public void LoseSound()
    {
       MoreMountains.CorgiEngine.SoundManager.Instance.PlaySound(Lose, transform.position, Loop: false, gain: 0.4f);
    }

    public void StarsSound()
    {
       MoreMountains.CorgiEngine.SoundManager.Instance.PlaySound(Stars, transform.position, Loop: false, gain: .3f);
    }

    public void CountdownSound()
    {
         MoreMountains.CorgiEngine.SoundManager.Instance.PlaySound(Countdown, transform.position, Loop: false, gain: 1f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
