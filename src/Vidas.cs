using UnityEngine;

public class Vidas : MonoBehaviour
{
    public int vidas = 3;

    // Tira uma vida e diz se ainda resta alguma.
    public bool ExcluirVida()
    {
        this.vidas--;
        return this.vidas > 0;
    }
}
