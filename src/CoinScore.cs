/*
 * Adds 10 to a PlayerPrefs-persisted score for each Coin-tagged trigger contact, updates the GUI
 * text, destroys the coin and plays a sound.
 */
using UnityEngine;

public class CoinScore : MonoBehaviour {
	public int score;
	public GUIText GuiScore;
	public AudioClip coinsound;
	// Use this for initialization
	public void Start () {
		score = PlayerPrefs.GetInt("score");
	}

	public void OnTriggerEnter(Collider Coin){
		if (Coin.tag == "Coin") {
			score= score+10;
			GuiScore.text= "Score : $"+score;
			PlayerPrefs.SetInt("score",score);
			Destroy(Coin.gameObject); 
			audio.PlayOneShot(coinsound);
		}
	}
}
