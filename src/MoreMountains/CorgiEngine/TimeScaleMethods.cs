/*
 * Lists the ways a time-scale change can be requested: Set, For and Reset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MoreMountains.CorgiEngine
{
    public enum TimeScaleMethods { Set, For, Reset }
}
