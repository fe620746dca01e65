/*
 * Checks the stage's gameplay components through the Cena base: each test builds the objects it
 * needs with Com and Jogador, advances time with Quadros, and then checks names, text, active
 * state, the loaded scene or the CSV output. Host.Clear resets the scene partway through some
 * tests, so one run without a Player1 can be compared with one that has it. The log helpers delete
 * the Csv file first, so each run starts from an empty file.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

public class AguaTestes : Cena
{
    [Fact]
    public void SomeDepoisDe15SegundosSoOndeHaPlayer1()
    {
        // The first run has only the tutorial player, so the water must still exist after 20
        // seconds. After Host.Clear a Player1 is added, and with one-second steps the water is
        // still present at 14 seconds but gone at 16, which brackets the 15-second limit in the
        // test name.
        Com<PlayerPlatTutorial>("Tutorial");
        Com<Agua>("Agua");
        Quadros(20, 1);
        Assert.NotNull(GameObject.Find("Agua"));
        Host.Clear();
        Jogador(Vector2.zero);
        Com<Agua>("Agua");
        Quadros(14, 1);
        Assert.NotNull(GameObject.Find("Agua"));
        Quadros(2, 1);
        Assert.Null(GameObject.Find("Agua"));
    }
}

public class AlertaVuTestes : Cena
{
    (Slider, Image, AudioSource) Medidor(float valor)
    {
        // Builds a slider whose child Fundo image carries both the AudioSource and AlertaVu, then
        // runs one 0.6 s step so AlertaVu has seen the starting value. The tests use 60 and -60 as
        // values at the limit, and -59 as a value back inside the interval.
        var slider = Com<Slider>("Medidor");
        slider.value = valor;
        var fundo = Com<Image>("Fundo", slider.gameObject);
        var som = fundo.gameObject.AddComponent<AudioSource>();
        fundo.gameObject.AddComponent<AlertaVu>();
        Quadros(1, 0.6f);
        return (slider, fundo, som);
    }

    [Fact]
    public void NoLimiteTrocaAsCoresACadaSegundoETocaOAlarme()
    {
        // With 0.6 s steps the checks fall at 0.6, 1.2, 1.8 and 2.4 s, giving cor1, cor20, cor20
        // and cor1. The colour therefore flips once per whole second crossed, and the alarm is
        // playing once it has turned to cor20.
        var (_, fundo, som) = Medidor(60);
        Assert.Equal("cor1", fundo.overrideSprite.name);
        Quadros(1, 0.6f);
        Assert.Equal("cor20", fundo.overrideSprite.name);
        Assert.True(som.isPlaying);
        Quadros(1, 0.6f);
        Assert.Equal("cor20", fundo.overrideSprite.name);
        Quadros(1, 0.6f);
        Assert.Equal("cor1", fundo.overrideSprite.name);
    }

    [Fact]
    public void DeVoltaAoIntervaloMostraCor1EParaOAlarme()
    {
        var (slider, fundo, som) = Medidor(-60);
        Quadros(1, 0.6f);
        Assert.Equal("cor20", fundo.overrideSprite.name);
        // Moving from -60 to -59 brings the value back inside the interval. Two more steps later
        // the image is back on cor1 and the alarm has stopped.
        slider.value = -59;
        Quadros(2, 0.6f);
        Assert.Equal("cor1", fundo.overrideSprite.name);
        Assert.False(som.isPlaying);
    }
}

public class AlimentoTestes : Cena
{
    Alimento Comida(int item, float x)
    {
        // The descricao and sprite children are wired before SetAlimentoItem runs, so that call
        // already has its targets. The x position places the food relative to a player at the
        // origin.
        var alimento = Com<Alimento>("Alimento");
        alimento.transform.position = new Vector3(x, 0, 0);
        alimento.descricao = Com<Text>("Descricao", alimento.gameObject);
        alimento.alimento = Com<SpriteRenderer>("Sprite", alimento.gameObject).gameObject;
        alimento.SetAlimentoItem(item);
        return alimento;
    }

    [Fact]
    public void MostraONomeSoComOJogadorPertoECtrl()
    {
        Jogador(Vector2.zero);
        // From a player at the origin, distance 2 counts as near and 2.5 as far. The name stays
        // empty until a Control key is held, and then only the near item shows it: item 6 shows as
        // "Pão", and its sprite is named "6".
        var perto = Comida(6, 2);
        var longe = Comida(6, 2.5f);
        Quadros(1, 0.1f);
        Assert.Equal("6", perto.alimento.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("", perto.descricao.text);
        Quadros(1, 0.1f, KeyCode.RightControl);
        Assert.Equal("Pão", perto.descricao.text);
        Assert.Equal("", longe.descricao.text);
    }

    [Fact]
    public void PontosPeloNp()
    {
        var alimento = Comida(0, 0);
        // GetValorAlimento maps 0 to 10 points, 6 to 3 and 10 to -30.
        Assert.Equal(new[] { 10, 3, -30 }, new[] { 0, 6, 10 }.Select(alimento.GetValorAlimento));
    }

    [Fact]
    public void ExpiraSoComPlayer1ENoTutorialUsaOJogadorDoTutorial()
    {
        // A tutorial player at x=1 is enough for LeftControl to reveal the name "Maçã" for item 0,
        // but the food is still there after 16 seconds. Only after Host.Clear, with a Player1
        // present, does the same food expire within 16 seconds.
        Com<PlayerPlatTutorial>("Tutorial").transform.position = new Vector3(1, 0, 0);
        var alimento = Comida(0, 0);
        Quadros(1, 0.1f, KeyCode.LeftControl);
        Assert.Equal("Maçã", alimento.descricao.text);
        Quadros(16, 1);
        Assert.NotNull(GameObject.Find("Alimento"));
        Host.Clear();
        Jogador(Vector2.zero);
        Comida(0, 0);
        Quadros(16, 1);
        Assert.Null(GameObject.Find("Alimento"));
    }
}

public class CameraFollowTestes : Cena
{
    [Fact]
    public void SegueOJogadorAcimaEF2AlternaOSom()
    {
        // The player sits at y=1 and elevacao is 2, so the camera settles at x=4, y=3 within two
        // decimal places after 30 half-second steps. F2 mutes the camera's AudioSource. A frame
        // without the key separates the second F2 press, which unmutes it.
        var jogador = Jogador(new Vector3(4, 1, 0));
        var som = Com<AudioSource>("Camera");
        var camera = som.gameObject.AddComponent<CameraFollow>();
        camera.player = jogador.transform;
        camera.elevacao = 2;
        Quadros(30, 0.5f);
        Assert.Equal(4, camera.transform.position.x, 2);
        Assert.Equal(3, camera.transform.position.y, 2);
        Quadros(2, 0.1f, KeyCode.F2);
        Assert.True(som.mute);
        Quadros(1, 0.1f);
        Quadros(1, 0.1f, KeyCode.F2);
        Assert.False(som.mute);
    }
}

public class ColisaoTestes : Cena
{
    [Fact]
    public void QualquerColisaoMarcaIsCollision()
    {
        // isCollision becomes true even when the other object is a plain GameObject and not the
        // player.
        var chao = Com<Colisao1>("Chao");
        Host.Collide(new GameObject("Pedra"), chao.gameObject);
        Assert.True(chao.isCollision);
    }

    [Fact]
    public void EliminaObjetoSoSomeComOPlayer()
    {
        // A collision with a non-player object only prints "Colidiu!" and the coin stays. A
        // collision with the object returned by Jogador removes the coin by the next frame.
        var moeda = Com<EliminaObjeto>("Moeda").gameObject;
        var saida = Saida(() => Host.Collide(new GameObject("Pedra"), moeda));
        Quadros(1, 0.1f);
        Assert.Contains("Colidiu!", saida);
        Assert.NotNull(GameObject.Find("Moeda"));
        Host.Collide(Jogador(Vector2.zero), moeda);
        Quadros(1, 0.1f);
        Assert.Null(GameObject.Find("Moeda"));
    }
}

public class CronometroTestes : Cena
{
    [Fact]
    public void ContaArredondadoEAvisaNoZero()
    {
        // timeLeft starts at 2. After 0.7 s, 1.3 remains and rounds to "1" with no end message.
        // After another 0.9 s, 0.4 remains and rounds to "0", and the end message is printed.
        var cronometro = Com<Cronometro>("Cronometro");
        cronometro.contador = Com<Text>("Tempo", cronometro.gameObject);
        cronometro.timeLeft = 2;
        Assert.DoesNotContain("Acabou", Saida(() => Quadros(1, 0.7f)));
        Assert.Equal("1", cronometro.contador.text);
        Assert.Contains("Cronometro: Acabou o tempo!", Saida(() => Quadros(1, 0.9f)));
        Assert.Equal("0", cronometro.contador.text);
    }
}

public class InimigosTestes : Cena
{
    InstanciadorDiabetes Instanciador()
    {
        // Creates three inactive enemies, diabete0 to diabete2, in list order, and runs one frame
        // before returning.
        var instanciador = Com<InstanciadorDiabetes>("Diabetes");
        for (int i = 0; i < 3; i++)
        {
            var inimigo = new GameObject("diabete" + i);
            inimigo.SetActive(false);
            instanciador.diabetes.Add(inimigo);
        }
        Quadros(1, 0.1f);
        return instanciador;
    }

    [Fact]
    public void AtivaAteNInativosEmOrdem()
    {
        var instanciador = Instanciador();
        // ativarDiabete(2) activates the first two inactive entries in list order and leaves the
        // third alone.
        instanciador.ativarDiabete(2);
        Assert.Equal(new[] { true, true, false }, instanciador.diabetes.Select(d => d.activeSelf));
    }

    [Fact]
    public void AtivaCadaUmSoUmaVezENenhumComZero()
    {
        var instanciador = Instanciador();
        instanciador.ativarDiabete(0);
        Assert.DoesNotContain(instanciador.diabetes, d => d.activeSelf);
        // The first call with 1 activates diabete0. Once diabete0 is switched off by hand, the
        // next call with 1 activates diabete1 instead, so an enemy already used is not activated
        // again.
        instanciador.ativarDiabete(1);
        instanciador.diabetes[0].SetActive(false);
        instanciador.ativarDiabete(1);
        Assert.Equal(new[] { false, true, false }, instanciador.diabetes.Select(d => d.activeSelf));
    }

    [Fact]
    public void DiabeteOlhaParaOJogador()
    {
        var jogador = Jogador(Vector2.zero);
        var sprite = Com<SpriteRenderer>("diabete");
        // With the enemy and the player both at the origin, the sprite is not flipped. After the
        // player moves to x=3, flipX becomes true.
        sprite.gameObject.AddComponent<diabete>().p1 = jogador.GetComponent<Player1>();
        Quadros(1, 0.1f);
        Assert.False(sprite.flipX);
        jogador.transform.position = new Vector3(3, 0, 0);
        Quadros(1, 0.1f);
        Assert.True(sprite.flipX);
    }
}

public class KillerTestes : Cena
{
    (GameObject, Vidas, GerenciadorPlat1, GameObject) Fase(int vidas)
    {
        // One frame runs while the player is at x=1, and only then does it move to x=9 with 4
        // items collected. The later check that x returns to 1 shows that the restart uses the
        // position from that first frame.
        var jogador = Jogador(new Vector3(1, 0, 0));
        var contador = Com<Vidas>("Vidas");
        contador.gameObject.tag = "Vidas";
        contador.vidas = vidas;
        var gerenciador = Com<GerenciadorPlat1>("GerenciadorPlat1");
        var buraco = Com<Killer>("Buraco").gameObject;
        Quadros(1, 0.1f);
        jogador.transform.position = new Vector3(9, 0, 0);
        gerenciador.quantidadeColetada = 4;
        return (jogador, contador, gerenciador, buraco);
    }

    [Fact]
    public void PerdeUmaVidaERecomecaAFase()
    {
        var (jogador, vidas, gerenciador, buraco) = Fase(3);
        // Starting from 3 lives, the fall leaves 2, puts the player back at x=1 and clears
        // quantidadeColetada without loading any scene.
        Host.Trigger(buraco, jogador);
        Assert.Equal(2, vidas.vidas);
        Assert.Equal(1, jogador.transform.position.x);
        Assert.Equal(0, gerenciador.quantidadeColetada);
        Assert.Null(SceneManager.loadedScene);
    }

    [Fact]
    public void IgnoraQuemNaoEPlayerENaUltimaVidaCarregaGameOver()
    {
        var (jogador, vidas, _, buraco) = Fase(1);
        // On the last life, a trigger from a non-player object changes neither the lives nor the
        // scene. The player's trigger then loads GameOver instead of restarting.
        Host.Trigger(buraco, new GameObject("Pedra"));
        Assert.Equal(1, vidas.vidas);
        Assert.Null(SceneManager.loadedScene);
        Host.Trigger(buraco, jogador);
        Assert.Equal("GameOver", SceneManager.loadedScene);
    }
}

public class LogPlat1Testes : Cena
{
    LogPlat1 Log()
    {
        // Deletes the CSV so the header is written fresh, and sets level 2 in the data returned by
        // Dados(1) before LogPlat1 is created.
        File.Delete(Csv);
        Dados(1).geral.nivel = 2;
        return Com<LogPlat1>("Log");
    }

    [Fact]
    public void GravaCabecalhoEUmaLinhaPorRegistro()
    {
        var log = Log();
        // The four floats fill Kcal, Hidra, PA and Glic with two decimals, and the last argument
        // becomes Tempo ("5.25", "9.00"). Food id 3 is written as Feijao and id 6 as Pao.
        // pontuacao ends at 13, the last row's score, rather than the sum 23.
        log.addLog(new LogPlatRow("t1", 3, 1, 0, 0, 1, 10, new float[] { 1, 2.5f, 3, 4 }, 5.25f));
        log.addLog(new LogPlatRow("t2", 6, 1, 1, 0, 2, 13, new float[] { 5, 6, 7, 8 }, 9));
        Assert.Equal(13, log.pontuacao);
        log.saveToFile();
        Assert.Equal(new[] {
            "Data;Id;Nome;Nivel;Id Alimento;Descricao;NP;GA;Kcal;Hidra;PA;Glic;In Natura;Processado;Ultraprocessados;Total;Pontuacao;Tempo",
            "t1;7;Erica Conceicao;2;3;Feijao;0;----;1.00;2.50;3.00;4.00;1;0;0;1;10;5.25",
            "t2;7;Erica Conceicao;2;6;Pao;1;----;5.00;6.00;7.00;8.00;1;1;0;2;13;9.00" }, File.ReadAllLines(Csv));
    }

    [Fact]
    public void GarrafaDeAguaESegundaGravacaoAcrescenta()
    {
        var log = Log();
        log.addLog(new LogPlatRow("t", -1, 0, 0, 0, 0, 0, new float[4], 1));
        log.saveToFile();
        log.saveToFile();
        var linhas = File.ReadAllLines(Csv);
        Assert.Equal(4, linhas.Length);
        Assert.Equal(linhas[0], linhas[2]);
        Assert.Equal("t;7;Erica Conceicao;2;----;Garrafa de agua;----;----;0.00;0.00;0.00;0.00;0;0;0;0;0;1.00", linhas[3]);
    }
}
