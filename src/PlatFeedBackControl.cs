/*
 * Drives the end-of-level screens for the platform level. The inventory screen shows first,
 * celebrating or lamenting the result, then comes a performance summary built from the log, then a
 * scene change. OnEnable saves the log and hides the panels. Start decides whether the level was
 * passed, fills both screens, wires their buttons and saves again. Update swaps from inventory to
 * performance once the inventory is dismissed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlatFeedBackControl : MonoBehaviour
{
	public GameObject GOInventario;
	public GameObject GODesempenho;
	public GameObject GOObjetosPlataforma;
	public GameObject GOGameOver;
	public Player1 player;
	public LogPlat1 log;
	public bool passouFase;

	public Text infotxt;
    public bool sairTelaDesempenho;
    public int Nivel;
    public int contIn;
    public int contPro;
    public int contUltra;
    public float Kcal;
    public float Hidra;
    public float PA;
    public float Glic;
    public int pontuacao;
    public Button botaoSairDesempenho;
    public Button botaoIrParaMenu;

    public int miniGame;

    public Image[] personagen;
    public Text txtTitulo;
	public Button botaoSairInv;
    public bool sairTelaInventario;

    public string[] fase = new string[] { "a primeira fase", "a segunda fase", "a terceira fase", "a quarta fase", "o jogo" };
    public string[] nivel = new string[] { "Básico", "Intermediário", "Avançado" };

	public gameData dados;

	public AudioSource audioSource;
	public AudioClip audioClipPalmas;
	public AudioClip audioClipGrilo;

	public bool versaoBeta = true;
    void Awake(){
		this.dados = GameObject.Find("GameData").GetComponent<gameData>();
		audioSource = GetComponent<AudioSource>();
    }
	/// <summary>
	/// On first activation Unity calls OnEnable before Start, so the log is written here and then
	/// again in Start.
	/// </summary>
	void OnEnable(){
		this.log.saveToFile();
		GOObjetosPlataforma.SetActive(false);
		GODesempenho.SetActive(false);
		GOInventario.SetActive(false);
	}
    void Start()
    {
		// Any value other than 0, including the default -1 in LogPlat1, counts as passed.
		this.passouFase = this.log.passouFase == 0 ? false : true;
		initTelaDesempenho();
		initTelaInventario();
        this.log.saveToFile();
    }

	void initTelaDesempenho(){
		LogPlatRow aux;
		// If nothing was collected, a row is built from the stored game score and the log's meters
		// and time, so the summary still has values to show.
		if(this.log.logList.Count == 0){
			aux = new LogPlatRow(string.Empty,0,0,0,0,0, this.dados.geral.pontuacao ,this.log.medidores, this.log.cronometro);
		}else{
			aux = this.log.logList[this.log.logList.Count-1];
		}
		if(this.passouFase){
			this.botaoSairDesempenho.GetComponentInChildren<Text>().text = "Prosseguir";
		}else{
			this.botaoSairDesempenho.GetComponentInChildren<Text>().text = "Reniciar Plataforma";
		}
		this.botaoSairDesempenho.onClick.AddListener(exitTelaDesempenho);
		this.botaoIrParaMenu.onClick.AddListener(exitParaMenu);

        string txt = null;
        // gameData's nivel must be between 1 and 3 to index this array; concatenating onto the
        // null string starts it as empty text.
        txt += "Nível: " + nivel[this.dados.geral.nivel - 1] + "\n\n";
        txt += "In Natura ou Min.: " + aux.Qin.ToString() + "\n";
        txt += "Processados: " + aux.Qpro.ToString() + "\n";
        txt += "Ultraprocessados: " + aux.Qultra.ToString() + "\n\n";

        txt += "Medidores\n"; 
        // Meters add up by mini-game: 1 shows Kcal and Hidra, 2 adds PA, 3 adds Glic, and 0 shows
        // only the heading.
        if (miniGame >= 1) { 
			txt += "Kcal: "+ aux.medidores[0].ToString("0") +"\n";
			txt += "Hidra: " + aux.medidores[1].ToString("0") + "\n";
        }
        if (miniGame >= 2){
			txt += "PA: " + aux.medidores[2].ToString("0") +"\n";
        }
        if (miniGame >= 3){
			txt += "Glic: " + aux.medidores[3].ToString("0") + "\n";
        }

        txt += "\n";
        txt += "Pontuação: " + aux.pontuacao.ToString() + "\n";
		txt += "Cronometro: "+ ((int)this.log.cronometro).ToString() + "\n";
        infotxt.text = txt;
	}

	void initTelaInventario(){
		this.botaoSairInv.onClick.AddListener(exitTelaInventario);
		if(this.passouFase){
			this.audioSource.PlayOneShot(this.audioClipPalmas);
			this.personagen[0].enabled = true;
            this.personagen[1].enabled = false;
            // fase must be between 1 and 5; a value of 5 reads "o jogo".
            this.txtTitulo.text = "Parabéns!\n Você concluiu " + this.fase[this.dados.geral.fase - 1] + "!";
        }else{
			this.audioSource.PlayOneShot(this.audioClipGrilo);
            this.personagen[0].enabled = false;
            this.personagen[1].enabled = true;
            this.txtTitulo.text = "Ops!\nVocê não conseguiu passar para próxima fase!";
        }
	}

    // Update is called once per frame
    void Update() {
		// The inventory shows until sairTelaInventario is set, then the panels swap; the
		// activeInHierarchy checks keep SetActive from repeating every frame.
		if(!this.sairTelaInventario || !this.sairTelaDesempenho){
			if(!sairTelaInventario && !GOInventario.activeInHierarchy){
				GODesempenho.SetActive(false);
	            GOInventario.SetActive(true);
			}else if(sairTelaInventario && !GODesempenho.activeInHierarchy){
				GOInventario.SetActive(false);
	            GODesempenho.SetActive(true);
			}
		}
		// Enter or Space acts on the visible panel: it leaves the performance screen or dismisses
		// the inventory.
		if ((Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.Space))){
			if(this.GODesempenho.activeInHierarchy){
				this.exitTelaDesempenho();
			}else{
				this.exitTelaInventario();
			}
		}
    }
	void exitTelaInventario(){
		this.sairTelaInventario = true;
	}

	void exitTelaDesempenho(){
		this.sairTelaDesempenho = true;
        // A passed level loads GameOver while versaoBeta is set. Otherwise the latest log score is
        // copied into the game data before minigame2 loads. A failed level reloads plat1.
        if (passouFase) {
	        if (versaoBeta){
            SceneManager.LoadScene("GameOver");
	        }else{
	          this.dados.geral.pontuacao = this.log.pontuacao;
	          SceneManager.LoadScene("minigame2");
	        }
        } else {
            SceneManager.LoadScene("plat1");
        }
	}
	void exitParaMenu()
    {
        SceneManager.LoadScene("menu");
    }
}
