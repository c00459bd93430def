/*
 * Offers a shareable postcard image on six level scenes. Start picks the level index and sprite
 * from the active scene name, sets the sprite on ShareImage and rocks the share button; on any
 * other scene it deactivates this object. SharePostcard copies the chosen sprite's pixels into a
 * new texture and saves it as a PNG in the temporary cache. It then hands the file, a subject and
 * a message to NativeShare. The six share branches differ only in which refimage sprite they read.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.SceneManagement;

public class sharepostcard : MonoBehaviour {

	/// <summary>
	/// Index from 1 to 6 that Start sets and SharePostcard reads to choose the sprite; it stays 1
	/// until Start runs.
	/// </summary>
	int level = 1;

    void Start(){
		string presentScene = SceneManager.GetActiveScene().name;

		// iTween RotateBy counts in whole turns, so 0.1 is a 36 degree tilt on z, eased over 1.5
		// seconds and played back and forth without end.
		iTween.RotateBy(GameObject.Find("ButtonShare"), iTween.Hash("z", 0.1f, "looptype", "pingPong", "time", 1.5f, "easetype", "easeInOutSine"));

		// Scenes map to postcards in this order: Robot1, Robot22, Robot41, Robot43, Robot59 and
		// Robot19 give levels 1 to 6.
		if(presentScene.Equals("Robot1")){
			level = 1;
			GameObject.Find("ShareImage").GetComponent<Image>().sprite = GameObject.Find("ShareImage").GetComponent<refimage>().refimage1;
		}else if(presentScene.Equals("Robot22")){
			level = 2;
			GameObject.Find("ShareImage").GetComponent<Image>().sprite = GameObject.Find("ShareImage").GetComponent<refimage>().refimage2;
		}else if(presentScene.Equals("Robot41")){
			level = 3;
			GameObject.Find("ShareImage").GetComponent<Image>().sprite = GameObject.Find("ShareImage").GetComponent<refimage>().refimage3;
		}else if(presentScene.Equals("Robot43")){
			level = 4;
			GameObject.Find("ShareImage").GetComponent<Image>().sprite = GameObject.Find("ShareImage").GetComponent<refimage>().refimage4;
		}else if(presentScene.Equals("Robot59")){
			level = 5;
			GameObject.Find("ShareImage").GetComponent<Image>().sprite = GameObject.Find("ShareImage").GetComponent<refimage>().refimage5;
		}else if(presentScene.Equals("Robot19")){
			level = 6;
			GameObject.Find("ShareImage").GetComponent<Image>().sprite = GameObject.Find("ShareImage").GetComponent<refimage>().refimage6;
		}else{
			// Any other scene deactivates this object and leaves level at 1.
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Rebuilds the sprite as a texture of its own, because a sprite can be a region of a larger
	/// texture, then shares that texture encoded as PNG.
	/// </summary>
	public void SharePostcard(){
		if(level == 1){
			// The new texture is sized from the sprite's rect and filled from the sprite's
			// textureRect region of its source texture. The pixel count read must equal width
			// times height for SetPixels to accept it.
			Texture2D screenshotTexture1 = new Texture2D((int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage1.rect.width,(int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage1.rect.height);
			// GetPixels needs the source texture to be readable; if it is not, Unity throws and
			// nothing is shared.
			Color[] pixels1 = GameObject.Find("ShareImage").GetComponent<refimage>().refimage1.texture.GetPixels((int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage1.textureRect.x, 
															   (int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage1.textureRect.y, 
															   (int) GameObject.Find("ShareImage").GetComponent<refimage>().refimage1.textureRect.width, 
															   (int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage1.textureRect.height);
			
			// The pixels are set and applied before encoding, so the PNG holds the copied sprite.
			screenshotTexture1.SetPixels(pixels1);
			screenshotTexture1.Apply();

			// Every branch writes the same postcard.png in the temporary cache, so each share
			// overwrites the previous file.
			string path1 = Path.Combine(Application.temporaryCachePath, "postcard.png"); // Temporarly save the image
			File.WriteAllBytes(path1, screenshotTexture1.EncodeToPNG());
			Destroy(screenshotTexture1);

			// NativeShare opens the platform share sheet with the image, a subject and a message;
			// the null argument leaves the file's MIME type unset.
			new NativeShare().AddFile( path1, null ).SetSubject( "Synthwave Escape" ).SetText( "Synthwave Escape - available on the App Store & Google Play. http://www.alvebex.example/synthwaveescape" ).Share();
		}else if(level == 2){
			Texture2D screenshotTexture2 = new Texture2D((int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage2.rect.width,(int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage2.rect.height);
			Color[] pixels2 = GameObject.Find("ShareImage").GetComponent<refimage>().refimage2.texture.GetPixels((int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage2.textureRect.x, 
															   (int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage2.textureRect.y, 
															   (int) GameObject.Find("ShareImage").GetComponent<refimage>().refimage2.textureRect.width, 
															   (int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage2.textureRect.height);
			
			screenshotTexture2.SetPixels(pixels2);
			screenshotTexture2.Apply();

			string path2 = Path.Combine(Application.temporaryCachePath, "postcard.png"); // Temporarly save the image
			File.WriteAllBytes(path2, screenshotTexture2.EncodeToPNG());
			Destroy(screenshotTexture2);

			new NativeShare().AddFile( path2, null ).SetSubject( "Synthwave Escape" ).SetText( "Synthwave Escape - available on the App Store & Google Play. http://www.alvebex.example/synthwaveescape" ).Share();
		}else if(level == 3){
			Texture2D screenshotTexture3 = new Texture2D((int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage3.rect.width,(int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage3.rect.height);
			Color[] pixels3 = GameObject.Find("ShareImage").GetComponent<refimage>().refimage3.texture.GetPixels((int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage3.textureRect.x, 
															   (int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage3.textureRect.y, 
															   (int) GameObject.Find("ShareImage").GetComponent<refimage>().refimage3.textureRect.width, 
															   (int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage3.textureRect.height);
			
			screenshotTexture3.SetPixels(pixels3);
			screenshotTexture3.Apply();

			string path3 = Path.Combine(Application.temporaryCachePath, "postcard.png"); // Temporarly save the image
			File.WriteAllBytes(path3, screenshotTexture3.EncodeToPNG());
			Destroy(screenshotTexture3);

			new NativeShare().AddFile( path3, null ).SetSubject( "Synthwave Escape" ).SetText( "Synthwave Escape - available on the App Store & Google Play. http://www.alvebex.example/synthwaveescape" ).Share();
		}else if(level == 4){
			Texture2D screenshotTexture4 = new Texture2D((int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage4.rect.width,(int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage4.rect.height);
			Color[] pixels4 = GameObject.Find("ShareImage").GetComponent<refimage>().refimage4.texture.GetPixels((int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage4.textureRect.x, 
															   (int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage4.textureRect.y, 
															   (int) GameObject.Find("ShareImage").GetComponent<refimage>().refimage4.textureRect.width, 
															   (int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage4.textureRect.height);
			
			screenshotTexture4.SetPixels(pixels4);
			screenshotTexture4.Apply();

			string path4 = Path.Combine(Application.temporaryCachePath, "postcard.png"); // Temporarly save the image
			File.WriteAllBytes(path4, screenshotTexture4.EncodeToPNG());
			Destroy(screenshotTexture4);

			new NativeShare().AddFile( path4, null ).SetSubject( "Synthwave Escape" ).SetText( "Synthwave Escape - available on the App Store & Google Play. http://www.alvebex.example/synthwaveescape" ).Share();
		}else if(level == 5){
			Texture2D screenshotTexture5 = new Texture2D((int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage5.rect.width,(int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage5.rect.height);
			Color[] pixels5 = GameObject.Find("ShareImage").GetComponent<refimage>().refimage5.texture.GetPixels((int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage5.textureRect.x, 
															   (int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage5.textureRect.y, 
															   (int) GameObject.Find("ShareImage").GetComponent<refimage>().refimage5.textureRect.width, 
															   (int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage5.textureRect.height);
			
			screenshotTexture5.SetPixels(pixels5);
			screenshotTexture5.Apply();

			string path5 = Path.Combine(Application.temporaryCachePath, "postcard.png"); // Temporarly save the image
			File.WriteAllBytes(path5, screenshotTexture5.EncodeToPNG());
			Destroy(screenshotTexture5);

			new NativeShare().AddFile( path5, null ).SetSubject( "Synthwave Escape" ).SetText( "Synthwave Escape - available on the App Store & Google Play. http://www.alvebex.example/synthwaveescape" ).Share();
		}else if(level == 6){
			Texture2D screenshotTexture6 = new Texture2D((int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage6.rect.width,(int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage6.rect.height);
			Color[] pixels6 = GameObject.Find("ShareImage").GetComponent<refimage>().refimage6.texture.GetPixels((int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage6.textureRect.x, 
															   (int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage6.textureRect.y, 
															   (int) GameObject.Find("ShareImage").GetComponent<refimage>().refimage6.textureRect.width, 
															   (int)GameObject.Find("ShareImage").GetComponent<refimage>().refimage6.textureRect.height);
			
			screenshotTexture6.SetPixels(pixels6);
			screenshotTexture6.Apply();

			string path6 = Path.Combine(Application.temporaryCachePath, "postcard.png"); // Temporarly save the image
			File.WriteAllBytes(path6, screenshotTexture6.EncodeToPNG());
			Destroy(screenshotTexture6);

			new NativeShare().AddFile( path6, null ).SetSubject( "Synthwave Escape" ).SetText( "Synthwave Escape - available on the App Store & Google Play. http://www.alvebex.example/synthwaveescape" ).Share();
		}
	}

	void Update () {

	}
}
