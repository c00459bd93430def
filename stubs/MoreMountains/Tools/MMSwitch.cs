// Replacement for the engine asset's MMSwitch, written from its callers in src/: SwitchState
// flips it between off and on and raises the matching event, which the scene wires.
using System;
using UnityEngine;

namespace MoreMountains.Tools
{
    public class MMSwitch : MonoBehaviour
    {
        public bool On;
        public Action SwitchOn;
        public Action SwitchOff;

        public virtual void SwitchState()
        {
            On = !On;
            (On ? SwitchOn : SwitchOff)?.Invoke();
        }
    }
}
