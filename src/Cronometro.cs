using UnityEngine;
using UnityEngine.UI;

public class Cronometro : MonoBehaviour
{
    public Text contador;
    public float timeLeft = 30;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timeLeft -= Time.deltaTime;
        contador.text = Mathf.Round(timeLeft).ToString();

        // True once the rounded value reaches 0, for example timeLeft 0.4. It logs every frame
        // afterwards while the counter goes negative.
        if (Mathf.Round(timeLeft) < 0.1)
        {
          Debug.Log("Cronometro: Acabou o tempo!");
        }
    }
}
