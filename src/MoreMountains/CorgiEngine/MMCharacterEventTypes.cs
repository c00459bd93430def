using UnityEngine;
using MoreMountains.InventoryEngine;
using MoreMountains.Tools;
using MoreMountains.CorgiEngine;

namespace MoreMountains.CorgiEngine
{
    /// <summary>
    /// A list of all the possible DemoCharacter events
    /// </summary>
    public enum MMCharacterEventTypes { ButtonActivation, Jump }

}
