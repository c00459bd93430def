/*
 * Adds a two-player endgame screen to the engine's GUIManager. One call writes the result message
 * into MPEndGameText and another activates the MPEndGameSplash object that holds it, and the two
 * can run in either order.
 */
using UnityEngine;
using MoreMountains.CorgiEngine;
using UnityEngine.UI; // required when using UI elements in scripts
using Random = UnityEngine.Random;
using System;
using MoreMountains.InventoryEngine;
using MoreMountains.Tools;
using UnityEngine.SceneManagement;

namespace MoreMountains.CorgiEngine
{
    /// <summary>
    /// A GUIManager that also handles the multiplayer endgame screen.
    /// </summary>

    public class MultiplayerGUIManager : GUIManager
    {
        [Header("Multiplayer Endgame")]    
        ///the gameobject where the endgame message, ads video buttons and restart should be
        public GameObject MPEndGameSplash;
        ///the text area that will display whether player 1 or player 2 won
        public Text MPEndGameText;

        /// <summary>
        /// Nothing in this class deactivates the splash again, so it stays visible until other code
        /// hides it.
        /// </summary>
        public virtual void ShowMultiplayerEndgame()
        {
            MPEndGameSplash.SetActive(true);
        }

        public virtual void SetMultiplayerEndgameText(string text)
        {
            MPEndGameText.text = text;
        }
    }
}
