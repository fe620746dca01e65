/*
 * Activates objects from the diabetes list a few at a time, and each one at most once. Start
 * builds diabetesVisitadas to match the list, so ativarDiabete must run after Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstanciadorDiabetes : MonoBehaviour
{
    public List<GameObject> diabetes;
    public float kcal;
    public bool[] diabetesVisitadas;
    public bool check = true;
    // Start is called before the first frame update
    void Start()
    {

        diabetesVisitadas = new bool[this.diabetes.Count];
        for (int x = 0;x < this.diabetes.Count; x++)
        {
            this.diabetesVisitadas[x] = false;
        }
    }

    public void ativarDiabete( int cont)
    {
        int diabeteAtivado = 0;
        for (int x = 0; x < this.diabetes.Count; x++)
        {
            // Entries are taken in list order. For example, cont 2 with entry 0 already visited
            // and entries 1 and 2 inactive activates 1 and 2 and then stops.
            if ((this.diabetes[x].activeInHierarchy == false) && (diabeteAtivado < cont) && this.diabetesVisitadas[x] == false)
            {
                this.diabetes[x].SetActive(true);
                this.diabetesVisitadas[x] = true;
                diabeteAtivado++;
            }
        }
    }
}
