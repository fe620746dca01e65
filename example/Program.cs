// The start: does the Unity host's part for the game's scripts through stubs/UnityEngine, the plain
// stand-in for the engine. It builds in code the objects that the scenes would hold, sets their fields
// as the inspector would, runs frames with keys held and contacts sent, and prints what a player sees.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// Makes a GameObject, which the host adds to its scene list when it is built. When pai is given,
// the new object is parented to it; otherwise it stays at the root.
GameObject Novo(string nome, GameObject pai = null)
{
    var objeto = new GameObject(nome);
    objeto.transform.SetParent(pai?.transform);
    return objeto;
}
// AddComponent sends Awake and OnEnable at once when the object is active in the hierarchy. Fields
// assigned after Com are therefore seen by Start, which waits for the next Frame, but not by Awake
// or OnEnable.
T Com<T>(string nome, GameObject pai = null) where T : Component, new() => Novo(nome, pai).AddComponent<T>();
Button Botao(string nome, GameObject pai)
{
    var botao = Com<Button>(nome, pai);
    Com<Text>("Text", botao.gameObject);
    return botao;
}
// Each frame copies the previous frame's held keys into Input.before. As a result, GetKeyDown is
// true only in the first frame of a run holding a key, and the next frame without it reports
// GetKeyUp.
void Quadros(int quantos, float passo, params KeyCode[] teclas)
{
    for (int i = 0; i < quantos; i++) Host.Frame(passo, teclas);
}
void Mostra(string oQue) => Console.WriteLine("  > " + oQue.Replace("\n", " | "));

// Deletes the file so the dump at the end shows nothing left from an earlier run. File.Delete does
// nothing for a missing file, and streamingAssetsPath creates its folder first.
File.Delete(Application.streamingAssetsPath + "/plat1.csv");

Console.WriteLine("== Fase plat1");
// DadosGerais is [Serializable] with a parameterless constructor, so AddComponent fills geral with
// an empty instance and these assignments need no new.
var dados = Com<gameData>("GameData");
dados.geral.id = "42";
dados.geral.nome = "João Conceição";
dados.geral.nivel = 2;
dados.geral.fase = 1;
// Level objects go under this parent. Because activeInHierarchy checks every ancestor, turning the
// parent off hides the player and every item from Find and from frames at once.
var plataforma = Novo("ObjetosPlataforma");
var jogador = Novo("Player", plataforma);
jogador.tag = "Player";
var player1 = jogador.AddComponent<Player1>();

var camera = Novo("Main Camera");
var somCamera = camera.AddComponent<AudioSource>();
var cameraFollow = camera.AddComponent<CameraFollow>();
cameraFollow.player = jogador.transform;
cameraFollow.elevacao = 2;

Alimento Comida(int item, float x)
{
    var alimento = Com<Alimento>("Alimento" + item, plataforma);
    alimento.transform.position = new Vector3(x, 0, 0);
    alimento.descricao = Com<Text>("Descricao", alimento.gameObject);
    alimento.alimento = Com<SpriteRenderer>("Sprite", alimento.gameObject).gameObject;
    alimento.SetAlimentoItem(item);
    return alimento;
}
var maca = Comida(0, 1);
var salgadinho = Comida(11, 8);
Com<Agua>("Agua", plataforma);
var moeda = Com<EliminaObjeto>("Moeda", plataforma).gameObject;
var chao = Com<Colisao1>("Chao", plataforma);
var instanciador = Com<InstanciadorDiabetes>("Diabetes", plataforma);
// Builds two enemies, at x=-2 and x=5, inactive and added to the diabetes list. They get no Awake
// or OnEnable until something activates them.
foreach (var x in new[] { -2f, 5f })
{
    var inimigo = Com<diabete>("diabete", instanciador.gameObject);
    inimigo.p1 = player1;
    inimigo.transform.position = new Vector3(x, 0, 0);
    inimigo.gameObject.AddComponent<SpriteRenderer>();
    inimigo.gameObject.SetActive(false);
    instanciador.diabetes.Add(inimigo.gameObject);
}
var cronometro = Com<Cronometro>("Cronometro", plataforma);
cronometro.contador = Com<Text>("Tempo", cronometro.gameObject);
cronometro.timeLeft = 15;
var slider = Com<Slider>("Medidor Kcal", plataforma);
var fundo = Novo("Background", slider.gameObject);
var imagemFundo = fundo.AddComponent<Image>();
var alarme = fundo.AddComponent<AudioSource>();
fundo.AddComponent<AlertaVu>();
var killer = Com<Killer>("Buraco", plataforma).gameObject;
var vidas = Com<Vidas>("Vidas");
vidas.gameObject.tag = "Vidas";
var gerenciador = Com<GerenciadorPlat1>("GerenciadorPlat1");
var log = Com<LogPlat1>("Log");

// The first frame runs every Start. GerenciadorPlat1 saves the player's position now, before the
// move to x=0.5 below, so StartGame returns the player there rather than to 0.5 or (6,3).
Quadros(1, 0.1f);
Mostra($"sprites dos alimentos: {maca.alimento.GetComponent<SpriteRenderer>().sprite.name}, {salgadinho.alimento.GetComponent<SpriteRenderer>().sprite.name}; fundo: {imagemFundo.overrideSprite.name}");
// The apple is at x=1, so the player is 0.5 from it and 7.5 from salgadinho at x=8.
jogador.transform.position = new Vector3(0.5f, 0, 0);
Quadros(1, 0.1f, KeyCode.LeftControl);
Mostra($"Ctrl perto da maçã: '{maca.descricao.text}'");
Quadros(1, 0.1f, KeyCode.F2);
Mostra($"F2: câmera muda = {somCamera.mute}");
// These contacts are sent outside any frame. A Destroy they cause waits for the end of the next
// Frame, which is why a frame runs before Find looks for the coin.
Host.Collide(jogador, moeda);
Host.Collide(jogador, chao.gameObject);
instanciador.ativarDiabete(2);
Quadros(1, 0.1f);
Mostra($"moeda existe: {GameObject.Find("Moeda") != null}; chão colidiu: {chao.isCollision}");
foreach (var inimigo in instanciador.diabetes)
    Mostra($"diabete em x={inimigo.transform.position.x} ativo={inimigo.activeSelf} flipX={inimigo.GetComponent<SpriteRenderer>().flipX}");

slider.value = 70;
Quadros(3, 0.5f);
Mostra($"medidor 70: fundo {imagemFundo.overrideSprite.name}, alarme tocando: {alarme.isPlaying}");
slider.value = 10;
Quadros(2, 0.5f);
Mostra($"medidor 10: fundo {imagemFundo.overrideSprite.name}, alarme tocando: {alarme.isPlaying}");

log.medidores = new float[] { 60, 40, 12, 90 };
log.cronometro = 42.7f;
log.addLog(new LogPlatRow(DateTime.Now.ToString(), 3, 1, 0, 0, 1, maca.GetValorAlimento(3), new float[] { 55, 35, 10, 85 }, 12.3f));
log.addLog(new LogPlatRow(DateTime.Now.ToString(), -1, 1, 0, 0, 1, log.pontuacao, log.medidores, 20.5f));
gerenciador.quantidadeColetada = 2;

// The point (6,3) is about 3.6 from salgadinho at (8,0) and about 5.8 from the apple at (1,0).
jogador.transform.position = new Vector3(6, 3, 0);
Quadros(1, 1, KeyCode.LeftControl);
Mostra($"Ctrl longe dos alimentos: '{maca.descricao.text}', '{salgadinho.descricao.text}'");
// Frames so far are four of 0.1 s, five of 0.5 s and one of 1 s, which add up to 3.9 s. Thirteen
// more frames of 1 s bring Time.time to 16.9, past the 15 given to timeLeft.
Quadros(13, 1);
Mostra($"cronômetro: {cronometro.contador.text}; câmera em ({camera.transform.position.x:0.0}, {camera.transform.position.y:0.0})");
Mostra($"depois de 15 s: água existe: {GameObject.Find("Agua") != null}, maçã existe: {GameObject.Find("Alimento0") != null}");
// The loop has no other exit. It ends only once some script calls SceneManager.LoadScene, as
// GerenciadorPlat1.GameOver does, and no frame runs between falls.
while (SceneManager.loadedScene == null)
{
    Host.Trigger(killer, jogador);
    Mostra($"caiu no buraco: vidas {vidas.vidas}, jogador em x={jogador.transform.position.x}, coletados {gerenciador.quantidadeColetada}");
}
Mostra("cena carregada: " + SceneManager.loadedScene);

Console.WriteLine("== Fim da fase");
// The object is built inactive, and AddComponent on an inactive object wakes nothing. Its
// behaviours therefore get Awake and OnEnable only at SetActive(true) below, after every field is
// assigned.
var fim = Novo("FeedBack");
fim.SetActive(false);
fim.AddComponent<AudioSource>();
var feedback = fim.AddComponent<PlatFeedBackControl>();
feedback.GOObjetosPlataforma = plataforma;
feedback.GOInventario = Novo("Inventario", fim);
feedback.GODesempenho = Novo("Desempenho", fim);
feedback.player = player1;
feedback.log = log;
feedback.miniGame = 3;
feedback.infotxt = Com<Text>("Info", feedback.GODesempenho);
feedback.botaoSairDesempenho = Botao("Prosseguir", feedback.GODesempenho);
feedback.botaoIrParaMenu = Botao("Menu", feedback.GODesempenho);
feedback.botaoSairInv = Botao("Sair", feedback.GOInventario);
feedback.txtTitulo = Com<Text>("Titulo", feedback.GOInventario);
feedback.personagen = new[] { Com<Image>("Personagem1", feedback.GOInventario), Com<Image>("Personagem2", feedback.GOInventario) };
feedback.audioClipPalmas = new AudioClip { name = "palmas" };
feedback.audioClipGrilo = new AudioClip { name = "grilos" };
log.passouFase = 1;
// Activation wakes this object's behaviours and then each child whose own flag is on. The Text and
// Button components under Inventario and Desempenho are woken here too.
fim.SetActive(true);
Quadros(1, 0.1f);
Mostra($"plataforma ativa: {plataforma.activeSelf}; inventário ativo: {feedback.GOInventario.activeSelf}; som: {fim.GetComponent<AudioSource>().lastOneShot.name}");
Mostra($"{feedback.txtTitulo.text} (personagens: {feedback.personagen[0].enabled}, {feedback.personagen[1].enabled})");
Quadros(1, 0.1f, KeyCode.Return);
Quadros(2, 0.1f);
Mostra($"desempenho ativo: {feedback.GODesempenho.activeSelf}; botão '{feedback.botaoSairDesempenho.GetComponentInChildren<Text>().text}'");
Mostra(feedback.infotxt.text);
Quadros(1, 0.1f, KeyCode.Return);
Quadros(1, 0.1f);
Mostra("cena carregada: " + SceneManager.loadedScene);

var tela = Novo("TelaInventario");
tela.SetActive(false);
var somTela = tela.AddComponent<AudioSource>();
var inventario = tela.AddComponent<TelaInventario>();
var proxima = Com<Text>("TelaSeguinte");
proxima.text = "Próxima tela";
// Each item's children are, in order, Imagem, Brilho and Cadeado, so GetChild(1) below reads
// Brilho. All five proximaTela entries are the same Text object.
for (int i = 0; i < 5; i++)
{
    var item = Novo("Item" + i, tela);
    item.transform.localScale = new Vector3(2, 2, 1);
    Com<SpriteRenderer>("Imagem", item);
    Com<SpriteRenderer>("Brilho", item);
    inventario.itensMagicos.Add(item);
    var cadeado = Com<SpriteRenderer>("Cadeado", item);
    cadeado.enabled = false;
    inventario.imgBloqueado.Add(cadeado);
    inventario.proximaTela.Add(proxima.gameObject);
}
inventario.personagem.Add(Com<SpriteRenderer>("Personagem1", tela));
inventario.personagem.Add(Com<SpriteRenderer>("Personagem2", tela));
inventario.txtInfo = Com<Text>("Info", tela);
inventario.txtBotao = Com<Text>("TextoBotao", tela);
inventario.botaoSair = Com<Button>("Botao", tela);
inventario.audioClipAplausos = new AudioClip { name = "aplausos" };
inventario.audioClipGrilo = new AudioClip { name = "grilos" };
inventario.passouFase = true;
inventario.timeLeft = 5;
tela.SetActive(true);
Quadros(1, 0.1f);
var itemDaFase = inventario.itensMagicos[0];
Mostra($"{inventario.txtInfo.text}; escala {itemDaFase.transform.localScale.x}; brilho {itemDaFase.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled}; som {somTela.lastOneShot.name}; botão '{inventario.txtBotao.text}'");
Quadros(6, 1);
// Instantiate names a copy with "(Clone)" appended, so this finds a copy of TelaSeguinte, never
// the original. The ?. prints nothing when no active copy exists.
Mostra($"tela do inventário existe: {GameObject.Find("TelaInventario") != null}; próxima: {GameObject.Find("TelaSeguinte(Clone)")?.GetComponent<Text>().text}");

Console.WriteLine("== Quiz minigame2");
// Empties the scene list and the pending destroys, and resets held keys, Time.time and the loaded
// scene. After this, nothing from the level is found or updated.
Host.Clear();
var gerenciadorMG2 = Com<GerenciadorMG2>("GerenciadorMG2");
gerenciadorMG2.infoAtual.textoResposta = "A maçã é um alimento in natura.";
gerenciadorMG2.infoAtual.textoAlimento1 = "Maçã";
gerenciadorMG2.infoAtual.textoAlimento2 = "Refrigerante";
// Here Resources.Load gives a Sprite named after the path only when a matching png exists under
// Assets/Resources beside the program; otherwise it gives null.
gerenciadorMG2.infoAtual.imagem1 = Resources.Load<Sprite>("0");
gerenciadorMG2.infoAtual.imagem2 = Resources.Load<Sprite>("10");
gerenciadorMG2.infoAtual.tempo = 3;
gerenciadorMG2.gameObject.AddComponent<Log>().pontuacao = 21;
var telaResposta = Novo("TelaResposta");
telaResposta.SetActive(false);
var resposta = telaResposta.AddComponent<TelaResposta>();
resposta.GOGerenciador2 = gerenciadorMG2.gameObject;
resposta.buttonProsseguir = Botao("Prosseguir", telaResposta);
resposta.txtInfo = Com<Text>("Info", telaResposta);
resposta.txtTitulo = Com<Text>("Titulo", telaResposta);
resposta.txtTitulo.gameObject.AddComponent<Outline>();
resposta.txtPontos = Com<Text>("Pontos", telaResposta);
resposta.txtPontuacao = Com<Text>("Pontuacao", telaResposta);
resposta.txtAlimento1 = Com<Text>("Alimento1", telaResposta);
resposta.txtAlimento2 = Com<Text>("Alimento2", telaResposta);
resposta.imgCarinhas = new[] { Com<Image>("Feliz", telaResposta), Com<Image>("Triste", telaResposta) };
resposta.imgPersonagens = new[] { Com<Image>("Personagem1", telaResposta), Com<Image>("Personagem2", telaResposta) };
resposta.imgAlimento1 = Com<Image>("ImagemAlimento1", telaResposta);
resposta.imgAlimento2 = Com<Image>("ImagemAlimento2", telaResposta);
resposta.imgPergaminho = Com<Image>("Pergaminho", telaResposta);
foreach (var estado in new[] { "correto", "tempoEsgotou" })
{
    gerenciadorMG2.estadoAtual = estado;
    // The first activation sends Awake and OnEnable; later ones send only OnEnable, since awoken
    // stays set. The report below runs before any frame, so it shows only what those messages
    // left.
    telaResposta.SetActive(true);
    Mostra($"{resposta.txtTitulo.text} {resposta.txtPontos.text}: {resposta.txtInfo.text} [{resposta.txtAlimento1.text} {resposta.imgAlimento1.sprite.name} x {resposta.txtAlimento2.text} {resposta.imgAlimento2.sprite.name}] pontuação {resposta.txtPontuacao.text}, feliz {resposta.imgCarinhas[0].enabled}");
    int quadros = 0;
    // Counts 1-second frames until sairTela becomes true, with no other limit. Start runs only in
    // the first round, since started stays set.
    while (!resposta.sairTela)
    {
        Quadros(1, 1);
        quadros++;
    }
    Mostra($"sairTela depois de {quadros} s");
    // The screen must go inactive so the next SetActive(true) counts as a change and sends
    // OnEnable again.
    telaResposta.SetActive(false);
}

Console.WriteLine("== plat1.csv");
Console.Write(File.ReadAllText(Application.streamingAssetsPath + "/plat1.csv"));
