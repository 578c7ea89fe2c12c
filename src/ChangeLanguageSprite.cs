using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sprite index is the "language" PlayerPrefs value, so ImageSprites needs an entry for every
/// language value in use.
/// </summary>
public class changeLanguageSprite : MonoBehaviour {

	public Sprite[] ImageSprites;
	// Use this for initialization
	void Start () {
		this.gameObject.GetComponent<Image> ().sprite = ImageSprites[PlayerPrefs.GetInt("language")];
	
	}
	
	// Update is called once per frame
	void Update () {
		// Re-read every frame so a language change shows without reloading the scene.
		this.gameObject.GetComponent<Image> ().sprite = ImageSprites[PlayerPrefs.GetInt("language")];
	}
}
