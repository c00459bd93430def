using UnityEngine;
using UnityEngine.SceneManagement;


namespace MoreMountains.CorgiEngine
{	
	/// <summary>
	/// Add this component to a zone to reload the current scene when a player collides with it.
	/// </summary>
	
	[AddComponentMenu("Corgi Engine/Spawn/Level Restarter")]
	public class LevelRestarter : MonoBehaviour 
	{
		/// <summary>
		/// When the player enters the zone, reloads the current scene
		/// </summary>
		/// <param name="collider">Collider.</param>
		protected virtual void OnTriggerEnter2D(Collider2D collider)
		{
		   Character character=collider.GetComponent<Character>();
		   if (character==null)
		   {
		       return;    
		   }

           if (character.CharacterType!=Character.CharacterTypes.Player)
		   {
		      return;
		   }
		   
		   LoadingSceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}
	}
}
