using UnityEngine;

public class GerenciadorMG2 : MonoBehaviour
{
    // "correto", "tempoEsgotou" ou outro valor para resposta errada.
    public string estadoAtual;
    public RowPergunta infoAtual;
}
