using UnityEngine;

public class Colisao1 : MonoBehaviour
{
    public bool isCollision;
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
        // Set by any 2D collision regardless of tag, and never cleared here.
        this.isCollision = true;
    }
}
