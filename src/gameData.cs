using UnityEngine;
using System;

[Serializable]
public class DadosGerais
{
    public string id;
    public string nome;
    public int nivel = 1; // 1 a 3
    public int fase = 1; // 1 a 5
    public int pontuacao;
}

// Fica no objeto "GameData".
public class gameData : MonoBehaviour
{
    public DadosGerais geral;
}
