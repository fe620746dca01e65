using UnityEngine;

public class Agua : MonoBehaviour {
	public GameObject agua;
	public float timeLeft;
	public Player1 p1;
	// Start is called before the first frame update
	void Start(){
		p1 = GameObject.FindObjectOfType<Player1>();
		this.timeLeft = 15;
	}

	// Update is called once per frame
	void Update () {
		timeLeft -= Time.deltaTime;
		// The bottle removes itself after 15 seconds, but only in scenes with a Player1.
		// Elsewhere, such as the tutorial, it stays.
		if(timeLeft < 0 && p1 != null){
			GameObject.Destroy(this.gameObject);
		}
	}
}
