/*
 * Acts as an out-of-bounds trigger that removes balls and reports each one it removes to the ball
 * spawner as an error.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {

    private GameObject ballSpawner;
    private Ball_Spawn bsp;
    public bool destroyBall;

	// Use this for initialization
	void Start () {

        ballSpawner = GameObject.Find("Ball_Spawner");
        bsp = ballSpawner.GetComponent<Ball_Spawn>();

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter2D(Collider2D collision)
    {

        print("Destruindo");
        // Kicked balls ("Ball_Hit" and "SP_Ball_Hit") always count as misses. Goal_Script retags
        // scored balls to "Goal", so a ball that already scored is not counted again here.
        if(collision.gameObject.tag == "Ball_Hit")
        {
            bsp.AddError();
            Destroy(collision.gameObject);
            
        }

        else if(collision.gameObject.tag == "SP_Ball_Hit")
        {

            Destroy(collision.gameObject);
            bsp.AddError();

        }


        else if(collision.gameObject.tag == "Ball" && destroyBall)
        {

            Destroy(collision.gameObject);
            bsp.AddError();

        }

        else if (collision.gameObject.tag == "Golden_Ball" && destroyBall)
        {

            Destroy(collision.gameObject);
            bsp.AddError();

        }


    }

}
