/*
 * Character ability whose input handling is overridden to do nothing, while initialization just
 * defers to the base class.
 */
using UnityEngine;

namespace MoreMountains.CorgiEngine
{	
    public class SpecialButton : CharacterAbility
    {
        protected override void Initialization()
        {
            base.Initialization();
        }
        protected override  void HandleInput() {

            

        }
    }
}
