/*
 * Records one row per collection event in the platform level and appends the rows as a
 * semicolon-separated table to plat1.csv under StreamingAssets. addLog stores each LogPlatRow and
 * keeps the score of the latest row. saveToFile joins every row with the player's id, name and
 * level, read from the GameData object found in Awake, and with food details from AlimentoInfo.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using System;

[Serializable]
public class LogPlatRow{
  public string timeStamp;
  public int Qin;
  public int Qpro;
  public int Qultra;
  public int total;
  public float tempo;
  public int pontuacao;
  public float[] medidores;
  public int alimento;

  // Log collum |  data; id; nome; Qin; Qpro; Qultra; tempo |
  public LogPlatRow(string timeStamp, int alimento, int Qin, int Qpro, int Qultra, int total, int pontuacao, float[] medidores, float tempo){
    // The constructor takes its parameters in a different order from the fields: alimento comes
    // second and tempo comes last.
    this.timeStamp = timeStamp;
    this.Qin = Qin;
    this.Qpro = Qpro;
    this.Qultra = Qultra;
    this.total = total;
    this.pontuacao = pontuacao;
    this.tempo = tempo;
    this.medidores = medidores;
    this.alimento = alimento;
  }
}

public class LogPlat1 : MonoBehaviour{

  public List<LogPlatRow> logList;
  public int pontuacao;
  public float[] medidores;
  public float cronometro;
  public gameData dados;
  /// <summary>
  /// Stays -1 until set; PlatFeedBackControl treats any value other than 0 as a passed level.
  /// </summary>
  public int passouFase = -1;
  void Awake(){
    // A scene object named GameData carrying gameData must exist, or GetComponent is called on
    // null and throws.
    this.dados = GameObject.Find("GameData").GetComponent<gameData>();
    Debug.Log(dados.geral.pontuacao.ToString());
  }
  // Log collum |  data; id; nome; Qin; Qpro; Qultra; tempo |
  public void addLog(LogPlatRow aux){
    this.logList.Add(aux);
    this.pontuacao = aux.pontuacao;
  }

  public void saveToFile(){

      string FILE_PATH = Application.streamingAssetsPath + "/plat1.csv";

      string delimiter = ";";

      int pontosTotais = 0;

      string[] fieldNames = new string[] {
        "Data",
        "Id",
        "Nome",
        "Nivel",

        "Id Alimento",
        "Descricao",
        "NP",
        "GA",
        "Kcal",
        "Hidra",
        "PA",
        "Glic",
        "In Natura",
        "Processado",
        "Ultraprocessados",
        "Total",
        "Pontuacao",
        "Tempo"
      };

      // Each row gets 18 fields, matching fieldNames. An alimento of -1 marks a water bottle,
      // which gets "----" for id and NP plus a fixed description. GA is always "----", and
      // medidores needs at least four entries.
      string[][] dataLines = new string[logList.Count][];
      //todas os alimentos coletados
      for(int i = 0; i < this.logList.Count; i++){

        int id_Alimento = this.logList[i].alimento;
        pontosTotais += this.logList[i].pontuacao;

        dataLines[i] = new string[] {
          this.logList[i].timeStamp,
          this.dados.geral.id,
          this.removerAcentos(this.dados.geral.nome),
          this.dados.geral.nivel.ToString(),

          id_Alimento != -1 ? id_Alimento.ToString() : "----",
          id_Alimento != -1 ? this.removerAcentos(AlimentoInfo.valueOf(id_Alimento).nome.ToString()) : "Garrafa de agua",
          id_Alimento != -1 ? AlimentoInfo.valueOf(id_Alimento).np.ToString() : "----",
          "----",
          this.logList[i].medidores[0].ToString("0.00"),
          this.logList[i].medidores[1].ToString("0.00"),
          this.logList[i].medidores[2].ToString("0.00"),
          this.logList[i].medidores[3].ToString("0.00"),
          this.logList[i].Qin.ToString(),
          this.logList[i].Qpro.ToString(),
          this.logList[i].Qultra.ToString(),
          this.logList[i].total.ToString(),
          this.logList[i].pontuacao.ToString(),
          this.logList[i].tempo.ToString("0.00")
        };
      }

      //StringBuilder para imprimir os alimentos coletados na forma CSV.
      StringBuilder sb = new StringBuilder();
      sb.AppendLine(string.Join(delimiter, fieldNames));
      for (int i = 0; i < this.logList.Count; i++) {
              sb.AppendLine(string.Join(delimiter, dataLines[i]));
      }
      // The text is appended, not overwritten, so every call adds a header line followed by all
      // logged rows again.
      File.AppendAllText(FILE_PATH, sb.ToString());
  }

  public string removerAcentos(string texto)
      {

          string comAcento = "ÄÅÁÂÀÃäáâàãÉÊËÈéêëèÍÎÏÌíîïìÖÓÔÒÕöóôòõÜÚÛüúûùÇç";
          string semAcento = "AAAAAAaaaaaEEEEeeeeIIIIiiiiOOOOOoooooUUUuuuuCc";


          // Replaces each accented character with the one at the same index in semAcento, so
          // "João" becomes "Joao"; characters not listed pass through unchanged.
          for (int i = 0; i < comAcento.Length; i++)
          {
              texto = texto.Replace(comAcento[i].ToString(), semAcento[i].ToString());
          }
          return texto;
      }
}
