/*
 * Eases the camera toward the player, raised by elevacao, and lets F2 toggle mute on the camera's
 * AudioSource. SmoothDamp damps each axis separately over roughly smooth seconds, and velocidade
 * carries the current speed from one frame to the next.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform player;
    Vector2 velocidade;
    public float elevacao;
    public float smooth = .5f;
    // Start is called before the first frame update
    void Start()
    {
        this.velocidade = new Vector2(.5f, .5f);
    }

    // Update is called once per frame
    void Update()
    {
      Vector2 spos = Vector2.zero;
      spos.x = Mathf.SmoothDamp(this.transform.position.x, this.player.position.x,ref velocidade.x, smooth);
      spos.y = Mathf.SmoothDamp(this.transform.position.y, this.player.position.y + elevacao,ref velocidade.y, smooth);

	    Vector3 targetPosition = new Vector3(spos.x, spos.y, this.transform.position.z);
	    // Slerp clamps t to 1, so once Time.time passes one second the camera is placed directly
	    // on the damped target.
	    this.transform.position = Vector3.Slerp(this.transform.position, targetPosition, Time.time);

      if(Input.GetKeyDown(KeyCode.F2)){
        if(this.gameObject.GetComponent<AudioSource>().mute){
          this.gameObject.GetComponent<AudioSource>().mute = false;
        }else{
          this.gameObject.GetComponent<AudioSource>().mute = true;
        }
      }
    }
}
