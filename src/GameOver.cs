/*
 * Runs the game-over screen through one script shared by objects that act on their name.
 * BlackScreen fades in, the Game and Over texts fade in and then out, and after goToMenuTimer
 * steps the main_menu scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GameOver : MonoBehaviour {

	public int showTimer = 1;
	public int fadeInTimer = 250;
	int goToMenuTimer = 120;
		// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		if (gameObject.name == "BlackScreen") {
			// Alpha closes 5% of the gap to 1 each step, going 0, 0.05, 0.0975 and so on.
			GetComponent<Image > ().color = Color.Lerp (GetComponent<Image>().color, new Color (GetComponent<Image>().color.r, GetComponent<Image>().color.g, GetComponent<Image>().color.b, 1f), 0.05f);
		}

		if (fadeInTimer > 0 ) {
			if (gameObject.name == "Game" || gameObject.name == "Over") {


				if (showTimer > 0) {
					showTimer--;
				}
				if (showTimer <= 0) {
					GetComponent<Text> ().color = Color.Lerp (GetComponent<Text>().color, new Color (GetComponent<Text>().color.r, GetComponent<Text>().color.g, GetComponent<Text>().color.b, 1f), 0.05f);
					showTimer = 0;
				}
			}
			fadeInTimer--;
		}
		// After fadeInTimer steps, the texts fade toward alpha 0 in the same way.
		if(fadeInTimer <= 0){
			if (gameObject.name == "Game" || gameObject.name == "Over") {


				if (showTimer > 0) {
					showTimer--;
				}
				if (showTimer <= 0) {
					GetComponent<Text>().color = Color.Lerp(GetComponent<Text>().color, new Color(GetComponent<Text>().color.r,GetComponent<Text>().color.g,GetComponent<Text>().color.b,0f),0.05f);
					showTimer = 0;
				}
			}
			fadeInTimer = 0;
		}
		if (goToMenuTimer > 0) {
			goToMenuTimer--;
		}
		// At a 0.02 s fixed step, 120 steps is 2.4 seconds, which comes before the 250-step
		// fade-in ends.
		if (goToMenuTimer <= 0) {
			Application.LoadLevel ("main_menu");
			goToMenuTimer = 0;
		}
	}
}
