using UnityEngine;
using UnityEngine.SceneManagement;

public class GerenciadorPlat1 : MonoBehaviour
{
    public int quantidadeColetada;
    private Player1 player;
    private Vector3 posicaoInicial;

    void Start()
    {
        player = FindObjectOfType<Player1>();
        posicaoInicial = player.transform.position;
    }

    // Reinicia a fase: o jogador volta para onde estava no começo.
    public void StartGame()
    {
        player.transform.position = posicaoInicial;
    }

    public void GameOver(string cena)
    {
        SceneManager.LoadScene(cena);
    }
}
