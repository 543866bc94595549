/*
 * Lets a second kicker re-kick a ball that is inside its trigger. The trigger callbacks arm
 * mayKick and remember the ball's Rigidbody2D. Kicking_Ball then fires it and locks further kicks
 * for delayNewKick seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Extra_Kicker : MonoBehaviour {

    public bool mayKick;

    public float delayNewKick;
    private bool travaKick;

    public float kickForce;
    public Vector2 kickDirection;

    private Rigidbody2D ballHit;

    public Animator[] playerAnim;

    private Sounds_Defs sndDefs;

    // Use this for initialization
    void Start () {

        sndDefs = Camera.main.GetComponent<Sounds_Defs>();
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.CompareTag("Ball_Hit") || collision.CompareTag("SP_Ball_Hit"))
        {

            mayKick = true;
            ballHit = collision.GetComponent<Rigidbody2D>();

        }

    }

    private void OnTriggerExit2D(Collider2D collision)
    {

        // Any collider leaving clears the flag, not only the ball that armed it.
        mayKick = false;

    }

    public void Kicking_Ball()
    {

        if (mayKick == true && travaKick == false)
        {
            sndDefs.Kick_Ball();
            // Zeroing the velocity first makes the kick's direction depend only on kickDirection
            // and not on the ball's incoming motion.
            ballHit.velocity = new Vector2(0, 0);
            ballHit.AddForce(kickDirection * kickForce);
            mayKick = false;
            // travaKick blocks repeated presses until the Delay_New_Kick coroutine clears it.
            travaKick = true;
            StartCoroutine(Delay_New_Kick(delayNewKick));
        }

    }

    public void XKicker_Animation()
    {

        for (int i = 0; i < playerAnim.Length; i++)
        {
            // Normalized time 0 restarts "Shot" from its first frame even while it is already
            // playing.
            playerAnim[i].Play("Shot", -1, 0f);
        }

    }

    IEnumerator Delay_New_Kick(float time)
    {

        yield return new WaitForSeconds(time);
        travaKick = false;

    }



}
