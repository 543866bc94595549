using UnityEngine;

/// <summary>
/// Game sounds, played through the AudioSource beside it.
/// </summary>
public class Sounds_Defs : MonoBehaviour {

    public AudioClip kickClip;
    private AudioSource audioS;

	// Use this for initialization
	void Start () {
        audioS = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Kick_Ball()
    {

        audioS.PlayOneShot(kickClip);

    }

}
