/*
 * Checks the end-of-stage and answer screens (PlatFeedBackControl, TelaInventario, TelaResposta).
 * Each helper builds the component on an inactive object, assigns every referenced field and only
 * then activates it, so code that runs on activation sees filled fields. The tests then check
 * texts, images, colours and the last sound played, and check which scene loads or which screen
 * appears after a button click, a key press or elapsed time.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

public class PlatFeedBackControlTestes : Cena
{
    Button Botao()
    {
        // The Text child is needed because the tests read button labels through
        // GetComponentInChildren<Text>.
        var botao = Com<Button>("Botao");
        Com<Text>("Texto", botao.gameObject);
        return botao;
    }

    PlatFeedBackControl Fim(int passouFase, int miniGame = 3)
    {
        // Deletes the CSV, sets the stored score to 5 and prepares the log with the pass flag,
        // four meter values and a time of 42.9. These are the numbers the info text is later
        // checked against.
        File.Delete(Csv);
        Dados(1).geral.pontuacao = 5;
        var log = Com<LogPlat1>("Log");
        log.passouFase = passouFase;
        log.medidores = new float[] { 61.4f, 40, 12, 90 };
        log.cronometro = 42.9f;
        var objeto = new GameObject("FeedBack");
        objeto.SetActive(false);
        objeto.AddComponent<AudioSource>();
        var fim = objeto.AddComponent<PlatFeedBackControl>();
        fim.log = log;
        fim.miniGame = miniGame;
        fim.GOObjetosPlataforma = new GameObject("Plataforma");
        fim.GOInventario = new GameObject("Inventario");
        fim.GODesempenho = new GameObject("Desempenho");
        fim.infotxt = Com<Text>("Info");
        fim.txtTitulo = Com<Text>("Titulo");
        fim.botaoSairDesempenho = Botao();
        fim.botaoIrParaMenu = Botao();
        fim.botaoSairInv = Botao();
        fim.personagen = new[] { Com<Image>("Personagem1"), Com<Image>("Personagem2") };
        fim.audioClipPalmas = new AudioClip { name = "palmas" };
        fim.audioClipGrilo = new AudioClip { name = "grilo" };
        // Activating only after every field is assigned lets the component's startup code find all
        // of its references. One frame then runs before the tests inspect the screen.
        objeto.SetActive(true);
        Quadros(1, 0.1f);
        return fim;
    }

    [Fact]
    public void FasePassadaMostraInventarioDepoisDesempenho()
    {
        // On a passed stage the CSV is written, the platform is hidden and the inventory is shown,
        // with applause playing and the first character visible. Return plus two frames switch to
        // the performance panel. The time of 42.9 is shown as 42 (truncated, not rounded), and in
        // beta mode Prosseguir loads GameOver.
        var fim = Fim(1);
        Assert.True(File.Exists(Csv));
        Assert.False(fim.GOObjetosPlataforma.activeSelf);
        Assert.True(fim.GOInventario.activeSelf);
        Assert.False(fim.GODesempenho.activeSelf);
        Assert.Equal("palmas", fim.GetComponent<AudioSource>().lastOneShot.name);
        Assert.Equal(new[] { true, false }, fim.personagen.Select(p => p.enabled));
        Assert.Equal("Parabéns!\n Você concluiu a primeira fase!", fim.txtTitulo.text);
        Quadros(1, 0.1f, KeyCode.Return);
        Quadros(2, 0.1f);
        Assert.True(fim.GODesempenho.activeSelf);
        Assert.False(fim.GOInventario.activeSelf);
        Assert.Equal("Prosseguir", fim.botaoSairDesempenho.GetComponentInChildren<Text>().text);
        Assert.StartsWith("Nível: Básico\n\nIn Natura ou Min.: 0\n", fim.infotxt.text);
        Assert.EndsWith("Pontuação: 5\nCronometro: 42\n", fim.infotxt.text);
        fim.botaoSairDesempenho.onClick.Invoke();
        Assert.Equal("GameOver", SceneManager.loadedScene);
    }

    [Fact]
    public void FaseNaoPassadaRecomecaPlat1()
    {
        // On a failed stage the cricket sound plays and the second character is shown. Leaving the
        // inventory by its button opens the performance panel labelled for a restart, and Space
        // plus one frame loads plat1.
        var fim = Fim(0);
        Assert.Equal("grilo", fim.GetComponent<AudioSource>().lastOneShot.name);
        Assert.Equal(new[] { false, true }, fim.personagen.Select(p => p.enabled));
        Assert.Equal("Ops!\nVocê não conseguiu passar para próxima fase!", fim.txtTitulo.text);
        fim.botaoSairInv.onClick.Invoke();
        Quadros(1, 0.1f);
        Assert.True(fim.GODesempenho.activeSelf);
        Assert.Equal("Reniciar Plataforma", fim.botaoSairDesempenho.GetComponentInChildren<Text>().text);
        Quadros(1, 0.1f, KeyCode.Space);
        Quadros(1, 0.1f);
        Assert.Equal("plat1", SceneManager.loadedScene);
    }

    [Fact]
    public void ForaDaBetaGuardaAPontuacaoEVaiParaOMinigame2()
    {
        var fim = Fim(1);
        // Outside beta mode, the score 33 from the newly added row replaces the stored 5 in dados,
        // and the next scene is minigame2.
        fim.versaoBeta = false;
        fim.log.addLog(new LogPlatRow("t", 0, 1, 0, 0, 1, 33, new float[4], 1));
        fim.botaoSairDesempenho.onClick.Invoke();
        Assert.Equal(33, fim.dados.geral.pontuacao);
        Assert.Equal("minigame2", SceneManager.loadedScene);
    }

    [Fact]
    public void BotaoDoMenuCarregaMenu()
    {
        Fim(1).botaoIrParaMenu.onClick.Invoke();
        Assert.Equal("menu", SceneManager.loadedScene);
    }

    /// <summary>
    /// Each higher miniGame value adds the next meter line: 0 shows none and 3 shows all four. 61.4
    /// appears as "61".
    /// </summary>
    [Theory]
    [InlineData(0, "Medidores\n\n")]
    [InlineData(1, "Medidores\nKcal: 61\nHidra: 40\n\n")]
    [InlineData(2, "Medidores\nKcal: 61\nHidra: 40\nPA: 12\n\n")]
    [InlineData(3, "Medidores\nKcal: 61\nHidra: 40\nPA: 12\nGlic: 90\n\n")]
    public void MedidoresAteOMiniGame(int miniGame, string medidores)
    {
        Assert.Contains(medidores, Fim(1, miniGame).infotxt.text);
    }
}

public class TelaInventarioTestes : Cena
{
    TelaInventario Tela(bool passouFase, int fase, bool proximaEElaMesma = false)
    {
        // Dados(fase) selects the stage. Each of the five items has scale 2 with Imagem and Brilho
        // children, and the padlocks start hidden. proximaTela points either at a separate Proxima
        // object or at the screen itself, and timeLeft 5 sets the automatic exit.
        Dados(fase);
        var objeto = new GameObject("TelaInventario");
        objeto.SetActive(false);
        objeto.AddComponent<AudioSource>();
        var tela = objeto.AddComponent<TelaInventario>();
        var proxima = Com<Text>("Proxima").gameObject;
        for (int i = 0; i < 5; i++)
        {
            var item = new GameObject("Item" + i);
            item.transform.localScale = new Vector3(2, 2, 1);
            Com<SpriteRenderer>("Imagem", item);
            Com<SpriteRenderer>("Brilho", item);
            tela.itensMagicos.Add(item);
            var cadeado = Com<SpriteRenderer>("Cadeado");
            cadeado.enabled = false;
            tela.imgBloqueado.Add(cadeado);
            tela.proximaTela.Add(proximaEElaMesma ? objeto : proxima);
        }
        tela.personagem.Add(Com<SpriteRenderer>("Personagem1"));
        tela.personagem.Add(Com<SpriteRenderer>("Personagem2"));
        tela.txtInfo = Com<Text>("Info");
        tela.txtBotao = Com<Text>("TextoBotao");
        tela.botaoSair = Com<Button>("Botao");
        tela.audioClipAplausos = new AudioClip { name = "aplausos" };
        tela.audioClipGrilo = new AudioClip { name = "grilo" };
        tela.passouFase = passouFase;
        tela.timeLeft = 5;
        objeto.SetActive(true);
        Quadros(1, 0.1f);
        return tela;
    }

    [Fact]
    public void MostraOItemDaFaseEAbreAProximaTelaComEspaco()
    {
        // Stage 2 selects index 1, "mapa". Its item grows from 2 to 3 in y, its padlock stays
        // hidden, and the Brilho child is off for indices 0 and 1 and on for 2 to 4. Space clones
        // Proxima and removes the inventory screen.
        var tela = Tela(true, 2);
        Assert.Equal("Parabéns você conquistou o item mapa", tela.txtInfo.text);
        Assert.Equal(new[] { 2f, 3f, 2f }, tela.itensMagicos.Take(3).Select(i => i.transform.localScale.y));
        Assert.Equal(new[] { false, false, true, true, true }, tela.itensMagicos.Select(i => i.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled));
        Assert.False(tela.imgBloqueado[1].enabled);
        Assert.Equal(new[] { true, false }, tela.personagem.Select(p => p.enabled));
        Assert.Equal("aplausos", tela.GetComponent<AudioSource>().lastOneShot.name);
        Assert.Equal("Prosseguir", tela.txtBotao.text);
        Quadros(1, 0.1f, KeyCode.Space);
        Assert.NotNull(GameObject.Find("Proxima(Clone)"));
        Assert.Null(GameObject.Find("TelaInventario"));
    }

    [Fact]
    public void FaseNaoPassadaMostraOCadeadoESaiQuandoOTempoAcaba()
    {
        // Failing stage 1 shows the padlock at index 0 for "chave". With timeLeft 5, no next
        // screen exists after 4 s, and one appears by 6 s.
        var tela = Tela(false, 1);
        Assert.Equal("Ops, você não conquistou o item chave", tela.txtInfo.text);
        Assert.True(tela.imgBloqueado[0].enabled);
        Assert.Equal(new[] { false, true }, tela.personagem.Select(p => p.enabled));
        Assert.Equal("grilo", tela.GetComponent<AudioSource>().lastOneShot.name);
        Quadros(4, 1);
        Assert.Null(GameObject.Find("Proxima(Clone)"));
        Quadros(2, 1);
        Assert.NotNull(GameObject.Find("Proxima(Clone)"));
    }

    [Fact]
    public void QuandoAProximaTelaEElaMesmaSoSeEsconde()
    {
        // When the next screen is the screen itself, leaving only deactivates it and no clone is
        // created.
        var tela = Tela(true, 1, true);
        tela.botaoSair.onClick.Invoke();
        Quadros(1, 0.1f);
        Assert.False(tela.gameObject.activeSelf);
        Assert.Null(GameObject.Find("TelaInventario(Clone)"));
    }
}

public class TelaRespostaTestes : Cena
{
    TelaResposta Resposta(string estado)
    {
        // Fills the manager's current question with the answer text, two foods, sprites named 0
        // and 10 and a question time of 2, plus a Log with score 14. The helper runs no frame, so
        // the checks see what activation alone produced.
        var gerenciador = Com<GerenciadorMG2>("GerenciadorMG2");
        gerenciador.estadoAtual = estado;
        gerenciador.infoAtual.textoResposta = "A maçã é in natura.";
        gerenciador.infoAtual.textoAlimento1 = "Maçã";
        gerenciador.infoAtual.textoAlimento2 = "Refrigerante";
        gerenciador.infoAtual.imagem1 = new Sprite { name = "0" };
        gerenciador.infoAtual.imagem2 = new Sprite { name = "10" };
        gerenciador.infoAtual.tempo = 2;
        gerenciador.gameObject.AddComponent<Log>().pontuacao = 14;
        var objeto = new GameObject("TelaResposta");
        objeto.SetActive(false);
        var tela = objeto.AddComponent<TelaResposta>();
        tela.GOGerenciador2 = gerenciador.gameObject;
        tela.buttonProsseguir = Com<Button>("Prosseguir");
        tela.txtInfo = Com<Text>("Info");
        tela.txtTitulo = Com<Text>("Titulo");
        tela.txtTitulo.gameObject.AddComponent<Outline>();
        tela.txtPontos = Com<Text>("Pontos");
        tela.txtPontuacao = Com<Text>("Pontuacao");
        tela.txtAlimento1 = Com<Text>("Alimento1");
        tela.txtAlimento2 = Com<Text>("Alimento2");
        tela.imgCarinhas = new[] { Com<Image>("Feliz"), Com<Image>("Triste") };
        tela.imgPersonagens = new[] { Com<Image>("Personagem1"), Com<Image>("Personagem2") };
        tela.imgAlimento1 = Com<Image>("ImagemAlimento1");
        tela.imgAlimento2 = Com<Image>("ImagemAlimento2");
        tela.imgPergaminho = Com<Image>("Pergaminho");
        objeto.SetActive(true);
        return tela;
    }

    [Fact]
    public void RespostaCorretaESaiQuandoOTempoDaPerguntaAcaba()
    {
        // A correct answer shows "+7", a green title outline, the scroll colour (108, 204, 121)
        // and the happy face with the first character. With a question time of 2, sairTela is
        // still false at 1.5 s and true at 2.0 s.
        var tela = Resposta("correto");
        Assert.Equal("Muito bem!\nA maçã é in natura.", tela.txtInfo.text);
        Assert.Equal("+7", tela.txtPontos.text);
        Assert.Equal("Resposta correta", tela.txtTitulo.text);
        Assert.Equal(Color.green, tela.outlineTitulo.effectColor);
        Assert.Equal(new Color(108 / 255f, 204 / 255f, 121 / 255f, 1), tela.imgPergaminho.color);
        Assert.Equal(new[] { true, false, true, false }, tela.imgCarinhas.Concat(tela.imgPersonagens).Select(i => i.enabled));
        Assert.Equal("Maçã 0 Refrigerante 10 14", string.Join(" ", tela.txtAlimento1.text, tela.imgAlimento1.sprite.name, tela.txtAlimento2.text, tela.imgAlimento2.sprite.name, tela.txtPontuacao.text));
        Quadros(1, 1.5f);
        Assert.False(tela.sairTela);
        Quadros(1, 0.5f);
        Assert.True(tela.sairTela);
    }

    /// <summary>
    /// A timeout gives -5 and a wrong answer gives -3. Both use a red outline and show the sad face
    /// with the second character.
    /// </summary>
    [Theory]
    [InlineData("tempoEsgotou", "-5", "Tempo esgotado!", "Ops!\nO tempo acabou, não deixe isso acontecer!")]
    [InlineData("errado", "-3", "Resposta Incorreta", "Ops!\nA maçã é in natura.")]
    public void RespostaErradaOuSemTempo(string estado, string pontos, string titulo, string info)
    {
        var tela = Resposta(estado);
        Assert.Equal(new[] { pontos, titulo, info }, new[] { tela.txtPontos.text, tela.txtTitulo.text, tela.txtInfo.text });
        Assert.Equal(Color.red, tela.outlineTitulo.effectColor);
        Assert.Equal(new[] { false, true, false, true }, tela.imgCarinhas.Concat(tela.imgPersonagens).Select(i => i.enabled));
    }

    [Fact]
    public void EnterEspacoOuBotaoSaemECadaAberturaRecomeca()
    {
        // Return, Space and the Prosseguir button each set sairTela. Deactivating and reactivating
        // the screen resets it to false, so each opening starts over.
        var tela = Resposta("correto");
        Quadros(1, 0.1f, KeyCode.Return);
        Assert.True(tela.sairTela);
        tela.gameObject.SetActive(false);
        tela.gameObject.SetActive(true);
        Assert.False(tela.sairTela);
        Quadros(1, 0.1f, KeyCode.Space);
        Assert.True(tela.sairTela);
        tela.gameObject.SetActive(false);
        tela.gameObject.SetActive(true);
        tela.buttonProsseguir.onClick.Invoke();
        Assert.True(tela.sairTela);
    }
}
