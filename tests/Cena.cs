/*
 * Base for the scene tests: its constructor empties the shared scene, and its helpers build
 * objects, run frames with keys held, place a tagged player, fill saved data and capture console
 * output. The scene, time, input and loaded scene are static, so tests run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene is shared by the stand-in engine: tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Cena
{
    protected static string Csv => Application.streamingAssetsPath + "/plat1.csv";

    /// <summary>
    /// xUnit creates a new instance for each test, so this clearing runs before every test.
    /// </summary>
    protected Cena() => Host.Clear();

    protected static T Com<T>(string nome, GameObject pai = null) where T : Component, new()
    {
        var objeto = new GameObject(nome);
        objeto.transform.SetParent(pai?.transform);
        return objeto.AddComponent<T>();
    }

    protected static void Quadros(int quantos, float passo, params KeyCode[] teclas)
    {
        for (int i = 0; i < quantos; i++) Host.Frame(passo, teclas);
    }

    protected static GameObject Jogador(Vector3 posicao)
    {
        var jogador = Com<Player1>("Player").gameObject;
        jogador.tag = "Player";
        jogador.transform.position = posicao;
        return jogador;
    }

    protected static gameData Dados(int fase)
    {
        var dados = Com<gameData>("GameData");
        dados.geral.id = "7";
        dados.geral.nome = "Érica Conceição";
        dados.geral.nivel = 1;
        dados.geral.fase = fase;
        return dados;
    }

    protected static string Saida(Action acao)
    {
        var saida = new StringWriter();
        Console.SetOut(saida);
        acao();
        return saida.ToString();
    }
}
