/*
 * Sets the sibling Text to the English or Chinese string according to the language preference. It
 * does this at start and again every frame, so a change of preference shows at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextChanger : MonoBehaviour {
	 private Text text; 
	 public  string eng_text;
	 public string chi_text;

	// Use this for initialization
	void Start () {
	if(PlayerPrefs.GetInt("language")==1){
	eng();
	}
	if(PlayerPrefs.GetInt("language")==0){
	chi();
	}
	}
	
	void Update () {
	

	 if(PlayerPrefs.GetInt("language")==1){
	eng();
	}
	if(PlayerPrefs.GetInt("language")==0){
	chi();
	}
	}
	
	void eng(){
	text = GetComponent<Text>();
	text.text = eng_text.ToString();
	}

	void chi(){
	text = GetComponent<Text>();
	text.text = chi_text.ToString();
	}
}
