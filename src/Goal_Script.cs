/*
 * Scores a ball entering the goal trigger. It awards points, reports the goal to the spawner and
 * shows the goal text for txtGoalDelay seconds. The ball is retagged and destroyed 1.5 seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Goal_Script : MonoBehaviour {

    public GameObject txtGoal;
    public Text txtPoints;
    public float txtGoalDelay;
    private GameObject player;
    public Player_Defs playerDefs;

    public Ball_Spawn bSpawn;

	// Use this for initialization
	void Start () {

        // Replaces any Inspector values, so the scene needs objects named "Player" and
        // "Ball_Spawner".
        player = GameObject.Find("Player");
        playerDefs = player.GetComponent<Player_Defs>();

        bSpawn = GameObject.Find("Ball_Spawner").GetComponent<Ball_Spawn>();

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter2D(Collider2D collision)
    {

        if(collision.CompareTag("Ball_Hit"))
        {

            Destroy(collision.gameObject, 1.5f);
            print("Alvo Destruido");
            txtGoal.gameObject.SetActive(true);
            txtPoints.gameObject.SetActive(true);
            playerDefs.AddPoints(100);
            bSpawn.AddGoal();
            StartCoroutine(Delay_Hide_Text(txtGoalDelay));
            // Retagging keeps this trigger and Destroyer from counting the same ball again before
            // it is destroyed.
            collision.gameObject.tag = "Goal";

        }
        else if(collision.CompareTag("SP_Ball_Hit"))
        {

            Destroy(collision.gameObject, 1.5f);
            print("Alvo Destruido");
            txtGoal.gameObject.SetActive(true);
            txtPoints.gameObject.SetActive(true);
            bSpawn.AddSpecial();
            // A special ball passes the player's current total as the amount instead of a fixed
            // 100.
            playerDefs.AddPoints(playerDefs.playerPoints);
            StartCoroutine(Delay_Hide_Text(txtGoalDelay));
            collision.gameObject.tag = "Goal";
            

        }

    }

    /// <summary>
    /// Each goal starts its own timer, so an earlier timer can hide text shown by a later goal. The
    /// wait uses scaled time and stalls while the game is paused.
    /// </summary>
    IEnumerator Delay_Hide_Text(float time)
    {

        yield return new WaitForSeconds(time);
        txtGoal.gameObject.SetActive(false);
        txtPoints.gameObject.SetActive(false);

    }

}
