/*
 * Blinks the sprite between spriteMaterial in white and material tinted red.
 */
using UnityEngine;

public class FinalScene : MonoBehaviour {

	public Material material;
	public Material spriteMaterial;
	public int blinkTime = 3;
			// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		if(blinkTime > 0){
			GetComponent<SpriteRenderer>().material = spriteMaterial;
			GetComponent<SpriteRenderer> ().color = Color.white;
			blinkTime--;
		}
		// Starting at 3, step one leaves white at 2. Step two reaches 1, is switched to red and
		// resets to 3, so each colour holds for one step.
		if(blinkTime <= 1){
			GetComponent<SpriteRenderer> ().material = material;
			GetComponent<SpriteRenderer> ().color = Color.red;
			blinkTime = 3;
		}
			
		
	}
}
