/*
 * Runs a collectible food item. It loads the sprite named after its item number and shows the
 * food's name while the player is within raio and a Ctrl key is held. In the main level it
 * destroys itself after 15 seconds. It looks for Player1 and falls back to PlayerPlatTutorial when
 * none exists, and the proximity checks use whichever player was found. GetValorAlimento turns the
 * food's processing group into a score taken from pontoAlimento.
 */
using UnityEngine;
using UnityEngine.UI;

public class Alimento : MonoBehaviour
{

    public Text descricao;
    public int item; //controla qual alimento está assossiado ao objeto.
    public int index;
    /// <summary>
    /// Indexed by the food's np value from AlimentoInfo, so np must be 0, 1 or 2; for example np 2
    /// gives -30.
    /// </summary>
    public int[] pontoAlimento = new int[3] { 10, 3, -30 };
    public int ponto_coleta;

    public Color[] corContorno = new Color[3] { Color.green, Color.yellow, Color.red };

    public Sprite sprite_alimento;

    public GameObject alimento;
    public string string_alimento;
    public float timeLeft;
    public bool isRaio;
    public float raio;
    public Vector2 pontoPosicao;
    private Gerenciador gerenciador;
    private Player1 player1;
    private PlayerPlatTutorial playerTutorial;
    private Score score;
    public AudioSource audioIn;
    public AudioSource audioPro;
    public AudioSource audioUltra;
    public SpriteRenderer moldura;

    public bool teste;

    // Start is called before the first frame update
    void Start()
    {

        this.timeLeft = 15;
        this.isRaio = false;
        this.raio = 2;
        player1 = FindObjectOfType<Player1>(); // Busca o comando para o player1.
		// In the tutorial player1 stays null, which also stops Update from ever destroying the
		// item.
		if(player1 == null){
			playerTutorial = FindObjectOfType<PlayerPlatTutorial>();
		}

        ////// alimento é o objeto sprite;
        descricao.text = AlimentoInfo.valueOf(item).nome;
        //Busca o nome certo na lista e coloca na cor sprite.
        string_alimento = item.ToString();
        // The resource name is the item number as text, so item 12 loads the sprite "12".
        sprite_alimento = Resources.Load<Sprite>(string_alimento);
        this.alimento.GetComponent<SpriteRenderer>().sprite = this.sprite_alimento;
    }

    // Update is called once per frame
    void Update(){
			if(PlayerPerto(raio) && (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))){
					descricao.text = AlimentoInfo.valueOf(this.item).nome;
			}else{
			// The name is cleared on every frame the condition fails, so it shows only while Ctrl
			// is held near the item.
			descricao.text = string.Empty;}

        timeLeft -= Time.deltaTime;
        if (timeLeft < 0 && player1 != null)
        {
            GameObject.Destroy(this.gameObject);
        }
    }
    public bool PlayerPerto(float raio){
        float distance;
        // Vector2.Distance drops z, so only x and y count, and a distance exactly equal to raio
        // counts as near.
        if(player1 == null){
          distance = Vector2.Distance(playerTutorial.transform.position, this.gameObject.transform.position);
        }else{
          distance = Vector2.Distance(player1.transform.position, this.gameObject.transform.position);
        }
        if (distance <= raio)
        {
            return true;
        }
        return false;
    }

    // This Function only works in the Editor as Debug/Design functionality only!
    void OnDrawGizmos()
    {

        Gizmos.color = Color.red;

        // Reset, then copy the object's x and y, so the editor circle marks the same radius that
        // PlayerPerto tests.
        pontoPosicao.x = 0;
        pontoPosicao.y = 0;

        pontoPosicao.x += this.gameObject.transform.position.x;
        pontoPosicao.y += this.gameObject.transform.position.y;

        Gizmos.DrawWireSphere(pontoPosicao, raio);
    }

    public void OnCollisionEnter2D(Collision2D colisor)
    {
        if (colisor.gameObject.tag == "Player")
        {

        }
    }

    public int GetValorAlimento(int item)
    {

        this.ponto_coleta = pontoAlimento[AlimentoInfo.valueOf(item).np];
        return ponto_coleta;
    }

    public void SetAlimentoItem(int item_alimento)
    {
        this.item = item_alimento;
    }


    public int GetItem()
    {
        return item;
    }
}
