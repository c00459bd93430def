/*
 * Character ability with base-only initialization and an empty input handler, so it reacts to
 * nothing.
 */
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.CorgiEngine;

namespace MoreMountains.CorgiEngine
{	
	public class CharacterSelect4 : CharacterAbility
	{
		
		protected override void Initialization ()
		{
			base.Initialization();
		}

		protected override void HandleInput()
		{
		}		
	}
}
