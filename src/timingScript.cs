using UnityEngine;

[System.Serializable]
public class timingScript : MonoBehaviour
{
    public float startTime;
    public float gameDuration;
    public int gameInSeconds;
	// Use this for initialization
	public void Start () 
	{
		startTime = Time.time;
	}
	
	// Update is called once per frame
	public void Update () 
	{
        // Game time runs 2.1 times faster, so 30 game seconds pass in about 14.3 real seconds.
        Time.timeScale = 2.1f;

		gameDuration = Time.time - startTime;
		// Truncation makes the check below hold for the whole span from 30.0 to 31.0.
		gameInSeconds = (int)gameDuration;
	
		if(gameInSeconds==30) //if time is equal to 30 seconds then stop time, waiting for user input to exit game
		{
			Time.timeScale=0;		
		}
		
	}
	public void OnGUI() //GUI for timing/game duration
	{
        GUI.color = Color.green;
		GUI.Label(new Rect(300,10,250,100), "Time in seconds: " + gameDuration);
	}
}
