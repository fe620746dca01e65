using UnityEngine;

public class EliminaObjeto : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnCollisionEnter2D(Collision2D colisor)
    {
        Debug.Log("EliminaObjeto.OnCollisionEnter2D: Colidiu!");
        // Removed only by an object tagged "Player"; other collisions just log.
        if (colisor.gameObject.tag == "Player")
        {
            GameObject.Destroy(this.gameObject);
        }
    }
}
