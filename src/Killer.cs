/*
 * A trigger that takes a life on player contact. When Vidas.ExcluirVida returns true, the level
 * restarts and the collected count goes back to zero; when it returns false,
 * GerenciadorPlat1.GameOver is called.
 */
using UnityEngine;

public class Killer : MonoBehaviour
{

    private Vidas vida;
    private GerenciadorPlat1 gerenciador;

    // Start is called before the first frame update
    void Start()
    {
            gerenciador = FindObjectOfType(typeof(GerenciadorPlat1)) as GerenciadorPlat1;
    }

    void OnTriggerEnter2D(Collider2D colisor)
    {
        if (colisor.gameObject.tag == "Player")
        {
            // Looked up by tag on every hit, so an object tagged "Vidas" must exist in the scene.
            vida = GameObject.FindGameObjectWithTag("Vidas").GetComponent<Vidas>();

            if (vida.ExcluirVida() == true)
            {
                gerenciador.StartGame();
                gerenciador.quantidadeColetada = 0;
            }
            else
            {
            gerenciador.GameOver("GameOver");
            }
        }
    }
}
