using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns the level's balls one at a time. Scoring all of them brings one golden ball, and the
/// level ends after the last ball.
/// </summary>
public class Ball_Spawn : MonoBehaviour {

    public GameObject ballPrefab;
    public GameObject goldenBallPrefab;
    public int ballsLimit;

    // Balls spawned, the golden ball included, and balls lost.
    public int ballsCounter;
    public int errorCounter;

    private bool goldenSpawned;
    private Game_Rules gRules;
    private Huds_Controller hudsC;

	// Use this for initialization
	void Start () {

        gRules = GameObject.Find("Game_Rules").GetComponent<Game_Rules>();
        hudsC = Camera.main.GetComponent<Huds_Controller>();
        Spawn_Ball();

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void AddGoal()
    {

        Next_Ball();

    }

    public void AddError()
    {

        errorCounter++;
        if (goldenSpawned)
            StartCoroutine(Delay_GameOver(1));
        else
            Next_Ball();

    }

    public void AddSpecial()
    {

        StartCoroutine(Delay_GameOver(1));

    }

    void Next_Ball()
    {

        if (ballsCounter < ballsLimit)
        {
            Spawn_Ball();
        }
        else if (errorCounter == 0)
        {
            goldenSpawned = true;
            ballsCounter++;
            Instantiate(goldenBallPrefab);
            hudsC.Text_Golden_Ball(3);
        }
        else
        {
            StartCoroutine(Delay_GameOver(1));
        }

    }

    void Spawn_Ball()
    {

        ballsCounter++;
        Instantiate(ballPrefab);

    }

    /// <summary>
    /// The delay lets Goal_Script add the golden ball's points after AddSpecial before the level
    /// is judged.
    /// </summary>
    IEnumerator Delay_GameOver(float time)
    {

        yield return new WaitForSeconds(time);
        gRules.Checking_GameOver();

    }

}
