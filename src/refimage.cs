using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class refimage : MonoBehaviour
{
	public Sprite refimage1;
	public Sprite refimage2;
	public Sprite refimage3;
	public Sprite refimage4;
	public Sprite refimage5;
	public Sprite refimage6;
	public Sprite refimage7;
	public Sprite refimage8;
	public Sprite refimage9;
	public Sprite refimage10;
	// Start is called before the first frame update
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		
	}
}
