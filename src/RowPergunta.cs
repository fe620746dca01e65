/*
 * Holds one quiz question's data: the answer text, two food names and sprites, and a time.
 */
using UnityEngine;
using System;

[Serializable]
public class RowPergunta
{
    public string textoResposta;
    public string textoAlimento1;
    public string textoAlimento2;
    public float tempo;
    public Sprite imagem1;
    public Sprite imagem2;
}
