/*
 * Fills a feedback panel after a quiz answer, using the state string and current question from
 * GerenciadorMG2 and the score from the Log on the same object. The panel turns green with +7 for
 * "correto", red with -5 for "tempoEsgotou", and red with -3 for anything else. It then counts
 * down the question's tempo and sets sairTela when the time runs out, when Space or Return is
 * pressed, or when the button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class TelaResposta : MonoBehaviour {
	public GameObject GOGerenciador2;
	public GerenciadorMG2 Gerenciador2;
	public Log log;
	public RowPergunta infoAtual;
	public Button buttonProsseguir;
	public bool sairTela;

	//objetos da tela
	public Text txtInfo;
	public Text txtTitulo;
	public Text txtPontos;
	public Text txtPontuacao;
	public Image[] imgCarinhas;
	public Text txtAlimento1;
	public Text txtAlimento2;
	public Image[] imgPersonagens;
	public Image imgAlimento1;
	public Image imgAlimento2;
	public Image imgPergaminho;
	public Outline outlineTitulo;


	private string feedbackResposta;
	public float time;

	/// <summary>
	/// Runs on every activation, so the flag, state and texts are refreshed each time the panel
	/// reopens.
	/// </summary>
	void OnEnable(){
		sairTela=false;
		Gerenciador2 = GOGerenciador2.GetComponent<GerenciadorMG2>();
		log = GOGerenciador2.GetComponent<Log> ();
		outlineTitulo=txtTitulo.GetComponent<Outline>();
		feedbackResposta = Gerenciador2.estadoAtual;
		setAll ();
		// Removing the listener before adding it keeps exit registered only once, however often
		// the panel is re-enabled.
		buttonProsseguir.onClick.RemoveListener (exit);
		buttonProsseguir.onClick.AddListener (exit);
	}
	void setAll(){
		infoAtual = Gerenciador2.infoAtual;
		if(feedbackResposta == "correto"){
			txtInfo.text = "Muito bem!\n"+ infoAtual.textoResposta;
			txtPontos.text = "+7";

			imgCarinhas [0].enabled = true;
			imgCarinhas [1].enabled = false;

			imgPersonagens [0].enabled = true;
			imgPersonagens [1].enabled = false;

			txtTitulo.text = "Resposta correta";
			outlineTitulo.effectColor = Color.green;
			imgPergaminho.color = new Color32 (108 , 204, 121, 255);
		}else{
			imgCarinhas [0].enabled = false;
			imgCarinhas [1].enabled = true;

			imgPersonagens [0].enabled = false;
			imgPersonagens [1].enabled = true;
			if (feedbackResposta == "tempoEsgotou") {
				txtPontos.text = "-5";
				txtInfo.text = "Ops!\nO tempo acabou, não deixe isso acontecer!";
				txtTitulo.text = "Tempo esgotado!";
			} else {
				txtPontos.text = "-3";
				txtInfo.text = "Ops!\n"+ infoAtual.textoResposta;
				txtTitulo.text = "Resposta Incorreta";
			}
			outlineTitulo.effectColor = Color.red;
			imgPergaminho.color = new Color32 (191 , 117, 117, 255);
		}
		// The countdown length comes from the question; Update sets sairTela once time reaches
		// zero or below.
		time = infoAtual.tempo;
		txtAlimento1.text = infoAtual.textoAlimento1;
		txtAlimento2.text = infoAtual.textoAlimento2;
		imgAlimento1.sprite = infoAtual.imagem1;
		imgAlimento2.sprite = infoAtual.imagem2;
		// The points shown above are fixed labels; this total is log.pontuacao as read at the
		// moment the panel opens.
		txtPontuacao.text = log.pontuacao.ToString();
	}

	// Update is called once per frame
	void Update () {
		Debug.Log (sairTela.ToString ());
		time -= Time.deltaTime;
		if (time <= 0) {
			sairTela = true;
		}
		if (Input.GetKeyDown (KeyCode.Space) || Input.GetKeyDown (KeyCode.Return)){
			sairTela = true;
		}
	}

	void exit(){
		sairTela = true;
	}
}
