using UnityEngine;
using ArabicSupport;

public class Fix3dTextCS : MonoBehaviour {
	
	public string text;
	public bool tashkeel = true;	// show tashkeel?
	public bool hinduNumbers = true; // use Hindi numerals?
	
	// Use this for initialization
	void Start () {	
		// The text is shaped once at Start, so later changes to text do not reach the label.
		this.GetComponent<UILabel>().text = ArabicFixer.Fix(text, tashkeel, hinduNumbers);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
