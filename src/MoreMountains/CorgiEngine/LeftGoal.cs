/*
 * When a Player-tagged collider enters this trigger, the finish is undone for every currently
 * selected player. Each one's flag in RetroLevelEnd's FinishLevel is cleared, and its open sprite
 * is replaced with LevelSprite[i + 4].
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace MoreMountains.CorgiEngine
{
    public class LeftGoal : MonoBehaviour
    {
        private GameObject player;
        private GameObject levelend;
        private GameObject[] playerwin;
        // Start is called before the first frame update
        void Start()
        {
            player = GameObject.FindGameObjectWithTag("Player");
            levelend = GameObject.Find("RetroLevelEnd");
            playerwin = new[] {GameObject.Find("open1"), GameObject.Find("open2"), GameObject.Find("open3"), GameObject.Find("open4")};
        }

        // Update is called once per frame
        void Update()
        {

        }

		private void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "Player")
		{
			for (int i = 0; i < 4; i++)
				{
					if (player.GetComponent<SwitchPlayer>().playerselected[i])
					{
						levelend.GetComponent<FinishLevel>().playerscomplete[i] = false;
						// Indices 4 to 7 are read, so FinishLevel.LevelSprite needs at least eight
						// sprites, with player i paired to entry i + 4.
						playerwin[i].GetComponent<SpriteRenderer>().sprite = levelend.GetComponent<FinishLevel>().LevelSprite[i + 4];
					}
				}
		}
	  }
	}
}
