using UnityEngine;

[System.Serializable]
public class PersonShootingController : MonoBehaviour
{
    public Rigidbody canonball; // rigidbody for canoball
    public float amountofForce; // float for force (speed)

    [System.NonSerialized] // static fields must be attributed with "[System.NonSerialized]"
	public static int hittingobject;//static field to record how many times the ball hit the object
	[System.NonSerialized]
	public static string playername;//static field for player username
	
    [System.NonSerialized]
    public static int score;//static field for player score
    [System.NonSerialized]
    public static int highscore;//static field for player's highscore
	
    [System.NonSerialized]
    public static int attempts;//static field to decide how many attempts the player will have
    [System.NonSerialized]
    public static int attemptnumber;//static field to count the player's attempts
    
    /// <summary>
    /// The Inspector value replaces 5, and Update sets it to 0 on any frame with no space key
    /// activity.
    /// </summary>
    public PersonShootingController()
    {
        amountofForce = 5; //constructor
    }
    
    
    public void Start () 
    {
        // attempts is shown in the HUD, and Update changes level once attemptnumber passes it.
        attempts = 10;//assign attempts
        // Start runs in every scene, so the attempt count restarts for each level.
        attemptnumber = 0; //assign attemptnumber
    }
    /// <summary>
    /// Overwrites every stored entry named playername when score &gt;= highscore, e.g. highscore 7
    /// and score 9 store 9, while score 5 leaves it. highscore itself is not changed here.
    /// </summary>
    public static void saveScore()
    {
        int[] s =  PlayerPrefsX.GetIntArray("Scores"); //get Array of Integers from PlayerPrefsX
        string[] sname = PlayerPrefsX.GetStringArray("playerNames"); //getArray of Strings from PlayerPrefsX
        // The names array must be at least as long as the scores array.
        for (int i = 0; i < s.Length; i++) //on loop
        {
            if (score >= highscore && playername == sname[i]) //compare if the player's score is greater than highscore and if its the same player
            {
                s[i] = score; //assign it to according index in the score array
            }
        }
        PlayerPrefsX.SetIntArray("Scores", s); //re-assign to the PlayerPrefsX array
    }
    /// <summary>
    /// Loads the high score for playername and registers the name with score 0 when highscore is
    /// still 0. If the name appears more than once, the last match wins.
    /// </summary>
    public static void loadScore()
    {
        int[] s = PlayerPrefsX.GetIntArray("Scores"); //get int array Scores
        string[] names = PlayerPrefsX.GetStringArray("playerNames"); //get player name array
        highscore = 0; // a name not stored has no high score, whatever the last player had
        UnityScript.Lang.Array nameList = names; // names as a dynamic array
        var scoreList = new System.Collections.Generic.List<int>(); //instantiate as list
        
        foreach (int s1 in s)
     {
          scoreList.Add(s1); //s1 value appended to scoreList
    }
        for (int i = 0; i < s.Length; i++) //increment from 0 through the array
		{
			if (playername == names[i]) //compare playername variable store to the value reflected by in in the names array
		   {
				highscore = s[i];   //place score value of s[i] stored to the highscore variable
		   }
		}
	    // A name whose stored score is 0 is appended again, so the table can hold the same name
	    // more than once.
	    if (highscore == 0) //if highscore is equal to zero
	    {
	        nameList.push(playername); //push new player name values onto tha array
	        scoreList.Add(0); //add 0
	    }
        // Converts the dynamic array back to string[] for PlayerPrefsX.
        names = (string[])nameList.ToBuiltin(typeof(string)); //place nameList value into names
        s = scoreList.ToArray(); //place scoreList value into s
        PlayerPrefsX.SetStringArray("playerNames", names); //apply to PlayerPrefsX String array
        PlayerPrefsX.SetIntArray("Scores", s); //aaply to PlayerPrefsX Int Array
    }

    
    
    public void OnGUI() 
    {
                if (Application.loadedLevel == 1) 
                {
                        GUI.color = Color.white; //GUI white draw for level 1
                }
                
                if (Application.loadedLevel == 2) 
                {
                        GUI.color = Color.red; //GUI red draw for level 2
                }
                
                if (Application.loadedLevel == 3) 
                {
                        GUI.color = Color.blue; //GUI blue draw for level 3
                }
    }
    
    /// <summary>
    /// Scenes 1 to 3 are the play levels and scene 4 is the end screen. Any other scene loads
    /// nothing.
    /// </summary>
    public void Loader () //level loader
        {
                if (Application.loadedLevel == 1) //if application is on level 1
                {
                        Application.LoadLevel(2); //if true then load level 2
                }

                if (Application.loadedLevel == 2) //if application is on level 2
                {
                
                        Application.LoadLevel(3); // then load level 3
                }
		
		        if (Application.loadedLevel == 3) //if application is on level 3
		        {
			        Application.LoadLevel(4); // then load level 4, in this case the end of the game.
		        }
        }
    // Update is called once per frame

    public void Update () //main program runner loop
    {
            
       
		if (Input.GetKey ("space")) //if the spacebar is held
		{
			// Force grows by 1 per second held, e.g. holding 2 s from 0 gives 2, launched as 2000.
			amountofForce += Time.deltaTime; //increment the amount of force needed
		}
		
		else if (Input.GetKeyUp ("space")) //if key spacebar is released then 
		{
			
			//else then Instantiate the object and shoot based on the amount of force based on how long you held down the spacebar 
			
			Rigidbody shoottheball = (Rigidbody)Instantiate(canonball, transform.position, transform.rotation); //instantiate canonball prefab

			// The force is applied along the ball's local up, which follows the spawn rotation
			// copied from this transform.
			shoottheball.AddRelativeForce(Vector3.up * amountofForce * 1000); //launch canonball based on the amount of force seleected
            attemptnumber += 1; //increment the number of rounds
		    // The check runs after firing, so the 11th release still shoots and then triggers
		    // Loader.
		    if (attemptnumber > attempts)
		    {
                Loader(); // if the number of rounds is greater than 10 then call loader function and change levels
		    }
		}
		else 
		
			amountofForce = 0; //else if nothing happens then amount of force = 0
        
  
		}
	
        
}
