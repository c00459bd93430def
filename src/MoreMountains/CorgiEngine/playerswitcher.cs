/*
 * Four parameterless public methods, one per player slot, each switch the active character through
 * the SwitchPlayer component on the Player-tagged object, flagging it as teleporting first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using MoreMountains.CorgiEngine;

namespace MoreMountains.CorgiEngine
{
    public class playerswitcher : MonoBehaviour
    {
        // use this for initialization
        void Start()
        {
        }

        // update is called once per frame
        void Update()
        {
        }
        
            public void selectplayer1()
            {
                // teleporting is set before SwitchPlayer1 runs, so the flag is already true during
                // the switch. The tagged object is looked up on every call and must exist.
                GameObject.FindGameObjectWithTag("Player").GetComponent<SwitchPlayer>().teleporting = true;
                GameObject.FindGameObjectWithTag("Player").GetComponent<SwitchPlayer>().SwitchPlayer1();
            }

         /// <summary>
         /// Same sequence for slot 2, calling SwitchPlayer2.
         /// </summary>
         public void selectplayer2()
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<SwitchPlayer>().teleporting = true;
                GameObject.FindGameObjectWithTag("Player").GetComponent<SwitchPlayer>().SwitchPlayer2();
            }

         public void selectplayer3()
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<SwitchPlayer>().teleporting = true;
                GameObject.FindGameObjectWithTag("Player").GetComponent<SwitchPlayer>().SwitchPlayer3();
            }

         /// <summary>
         /// Slot 4 keeps the same order: teleporting first, then SwitchPlayer4.
         /// </summary>
         public void selectplayer4()
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<SwitchPlayer>().teleporting = true;
                GameObject.FindGameObjectWithTag("Player").GetComponent<SwitchPlayer>().SwitchPlayer4();
            }
        

    }
}
