/*
 * Blinks a slider's background between two sprites and plays its audio while the slider's value is
 * at or beyond ±60, and otherwise shows the first sprite and stops the sound. Update counts down a
 * one-second timer; each time it expires VerificaLimites checks the range, and the swap in
 * TrocaCor resets the timer, giving one toggle per second.
 */
using UnityEngine.UI;
using UnityEngine;

public class AlertaVu : MonoBehaviour {

	public Sprite cor1;
	public Sprite cor2;
	public string string1;
	public string string2;
	public GameObject fundo;
	public float timeLeft;
	public float valor;
	public Slider slider;

	private float max_time = 1; //tempo que o fundo fica aceso.
	private float limite_max = 60;
	private float limite_min = -60;

    // Start is called before the first frame update
    void Start(){
		this.timeLeft = max_time;
		this.fundo = this.gameObject;
		string1 = "cor1";
		string2 = "cor20";
		cor1 = Resources.Load<Sprite>(string1);
		cor2 = Resources.Load<Sprite>(string2);
		fundo.GetComponent<Image>().overrideSprite = cor1;
		slider = this.gameObject.GetComponentInParent<Slider>();
    }

    // Update is called once per frame
    void Update(){
			timeLeft -= Time.deltaTime;
			// While the value stays in range the timer is never reset, so the range check repeats
			// every frame.
			if(timeLeft < 0){
				VerificaLimites();
			}
    }

		//Troca a cor do fundo.
		public void TrocaCor(){
				// If the current sprite matches neither loaded sprite, nothing swaps and the timer
				// is not reset.
				if(fundo.GetComponent<Image>().overrideSprite == cor2){
					fundo.GetComponent<Image>().overrideSprite = cor1;
					timeLeft = max_time;
				}else if(fundo.GetComponent<Image>().overrideSprite == cor1){
						fundo.GetComponent<Image>().overrideSprite = cor2;
						timeLeft = max_time;
				}
		}

		public void VerificaLimites(){
			valor = slider.value;
			if(valor <= limite_min ||  valor >= limite_max){
					TrocaCor();
					fundo.GetComponent<AudioSource>().Play();
			}else{
				fundo.GetComponent<Image>().overrideSprite = cor1;
				fundo.GetComponent<AudioSource>().Stop();
			}
		}
}
