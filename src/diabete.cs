using UnityEngine;

public class diabete : MonoBehaviour
{
    public Player1 p1;
    public SpriteRenderer mySR;
    // Start is called before the first frame update
    void Start()
    {
        this.mySR = this.gameObject.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        float xplayer = this.p1.transform.position.x;
        float xdiabete = this.gameObject.transform.position.x;
        // Flipped while the player is to the right. Equal x counts as not flipped. p1 must be
        // assigned in the inspector.
        if(xdiabete-xplayer < 0f)
        {
            this.mySR.flipX = true;
        }
        else
        {
            this.mySR.flipX = false;
        }
    }
}
