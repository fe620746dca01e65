/*
 * A component holding only an integer score for other code to set and read.
 */
using UnityEngine;

public class Log : MonoBehaviour
{
    public int pontuacao;
}
