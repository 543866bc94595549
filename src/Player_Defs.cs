using UnityEngine;

/// <summary>
/// The player's points in the current level.
/// </summary>
public class Player_Defs : MonoBehaviour {

    public int playerPoints;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void AddPoints(int points)
    {

        playerPoints += points;

    }

}
