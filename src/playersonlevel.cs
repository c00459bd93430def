using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class playersonlevel : MonoBehaviour
{

	public int totalPlayers = 4;
	public int startPlayers = 1;
	public int gametype = 1;
	// Start is called before the first frame update
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		
	}
}
