/*
 * Shows an episode intro. It picks an image by Constant.CURRENT_EP, waits half a second, then
 * types that episode's story one character at a time. It reveals the OK button once the typing
 * finishes, and pressing OK hides the panel.
 */
using UnityEngine;
using System.Collections;

public class StoryLinePAnel : MonoBehaviour {
	public TextMesh storyLineText;
	public tk2dSprite epImage;
	public GameObject okButton;
	/// <summary>
	/// Indexed by CURRENT_EP - 1, so entry 0, the empty string, belongs to episode 1 and the array
	/// covers episodes 1 to 5.
	/// </summary>
	string[] txtMessage = { string.Empty,
		"Central America has been blocked off" + System.Environment.NewLine + 
		 "because of an extraterrestrial" + System.Environment.NewLine + 
		    "plasmid barrier. We need to destroy" + System.Environment.NewLine + 
		   "it to reopen our supply lines." + System.Environment.NewLine + 
	"All depends on your skills captain.",
		"Alas we were too late." + System.Environment.NewLine + 
		 	"Aliens have overrun our base in" + System.Environment.NewLine + 
		  "Central America. But now is not the" + System.Environment.NewLine + 
		    "time to mourn. Let us reclaim what" + System.Environment.NewLine + 
		 		"is ours and drive the alien scum out.",
		 "The aliens have lost control over" + System.Environment.NewLine +  
		 "Central America. Lets attack while" + System.Environment.NewLine + 
		 "they are vulnerable and destroy" + System.Environment.NewLine + 
		 "their stronghold before they get a" + System.Environment.NewLine + 
			"chance to regroup.",
		 "Aliens are attempting to steal the" + System.Environment.NewLine + 	
		 "life force of earth through mystic" + System.Environment.NewLine + 	
		  "pyramids in Giza. Save your planet" + System.Environment.NewLine + 
		   "by destroying their Pyramids."
	};

	void Start () {
		epImage.spriteId =  epImage.GetSpriteIdByName(getSpriteNameForEpisode(Constant.CURRENT_EP));
		StartCoroutine(showStoryText());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Episodes 1 to 5 each have a sprite name; any other value falls back to the same sprite as
	/// episode 2.
	/// </summary>
	string getSpriteNameForEpisode(int ep)
	{
		switch(ep)
		{
			case 1: return "Cold Wars";
			case 2: return "Atlantic Water Wall";
			case 3: return "Retaliation in US";
			case 4: return "Counter Measures";
			case 5: return "Pyramid Mystery";
			default:return "Atlantic Water Wall";
		}
	}
	
	IEnumerator showStoryText()
	{
		storyLineText.text = string.Empty;
		// Episode 2 reads index 1, the first Central America text. A value above 5 or below 1 is
		// outside the array and throws.
		string text = txtMessage[Constant.CURRENT_EP - 1];
		yield return new WaitForSeconds(.5f);
		yield return StartCoroutine(Fill(storyLineText,text));
	}
	
	IEnumerator Fill(TextMesh textField,string Text)
	{
    	// Running to i == Length makes the last pass show the full text. A 10-character text takes
    	// 11 steps, about 0.22s.
    	for(int i = 0; i <= Text.Length; i++) {

        	textField.text = Text.Substring(0, i);
			yield return new WaitForSeconds(0.02f);

    	}
		okButton.SetActive(true);
	}
	
	void onOkButtonPressed()
	{
		gameObject.SetActive(false);
	}
}
