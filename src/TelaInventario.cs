/*
 * Shows the result screen for the current phase, with the phase number read from the gameData
 * object found in Awake. Start enlarges that phase's item and shows a success or failure message,
 * character sprite and sound, depending on passouFase. It also hides the glow on every item up to
 * the current one. The screen is left through the button, the space key or when timeLeft runs out.
 * Each of these calls sair, which spawns the phase's next screen and destroys this one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TelaInventario : MonoBehaviour
{
    string[] nomeItens = { "chave", "mapa", "pó mágico", "poção", "cajado" };

    public List<GameObject> itensMagicos;
    public List<SpriteRenderer> imgBloqueado;
    public List<SpriteRenderer> personagem;
    public bool passouFase;
    public Text txtInfo;
    public Text txtBotao;
    int fase;
    public gameData dados;
    public bool sairTela;
    public Button botaoSair;
    public float timeLeft;
    public AudioSource audiosource;
    public AudioClip audioClipGrilo;
    public AudioClip audioClipAplausos;
    public List<GameObject> proximaTela;

    void Awake()
    {
        audiosource = GetComponent<AudioSource>();
        dados = FindObjectOfType<gameData>();
    }
    void Start() {
        botaoSair.onClick.AddListener(sair);
        // Converts to a zero-based index, so phase 1 maps to index 0 ("chave"). Every list indexed
        // by fase needs an entry at that index.
        fase = dados.geral.fase-1;
        txtInfo.text = passouFase 
            ? "Parabéns você conquistou o item " + nomeItens[fase] 
            : "Ops, você não conquistou o item " + nomeItens[fase] ;
        var xScale = itensMagicos[fase].transform.localScale.x;
        var yScale = itensMagicos[fase].transform.localScale.y;
        itensMagicos[fase].transform.localScale = new Vector2(xScale * 1.5f, yScale * 1.5f);
        if (!passouFase) {
            imgBloqueado[fase].enabled = true;
            // On failure index 0 is hidden and on success index 1, so the other sprite stays
            // visible.
            personagem[0].enabled = false;
            audiosource.PlayOneShot(audioClipGrilo);
        } else {
            personagem[1].enabled = false;
            audiosource.PlayOneShot(audioClipAplausos);
        }
        txtBotao.text = "Prosseguir";
        for (int i = 0; i <= fase; i++) {
            desativarGlow(i);
        }
    }
    void desativarGlow(int item){
        // Each item's glow is expected on its second child (index 1).
        SpriteRenderer magiaGlow = itensMagicos[item].transform.GetChild(1).GetComponent<SpriteRenderer>();
        magiaGlow.enabled = false;
    }
    void Update()
    {
        if (sairTela && gameObject.activeInHierarchy) {
            gameObject.SetActive(false);
        }

        // timeLeft drops by each frame's duration; once it is zero or below, sair runs every
        // frame.
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
        } else {
            sair();
        }

        if (Input.GetKeyDown("space")) {
            sair();
        }  
        
    }

    void sair(){
      sairTela = true; 
      // Skips spawning a copy of this same object. Nulling the list afterwards means later calls
      // only set sairTela.
      if (proximaTela != null && proximaTela[fase] !=  gameObject) {
        Instantiate(proximaTela[fase]);
        proximaTela = null;
        Destroy(gameObject);
      }
    }
}
