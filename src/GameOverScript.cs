using UnityEngine;

[System.Serializable]
public class GameOverScript : MonoBehaviour
{

    public GUISkin theme;
	// Use this for initialization
	public void Start ()
    {
	
	}

    /// <summary>
    /// OnGUI runs several times per frame, so saving, reading and sorting happen on every call.
    /// </summary>
    public void OnGUI()
    {
        // Saving comes before the read below so the table includes the current score.
        PersonShootingController.saveScore(); // saving the high score to arrayList
        GUI.skin = theme; //apply skin to GUI
        //storing starting positions in these varaibles -- perpetual values
        var xStart = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).x; // starting position of the begining X/Gui item
        var yStart = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).y; //starting position of the begining Y/Gui item

        GUI.skin.label.fontSize = 16;
        GUI.color = Color.white;
        GUI.Label(new Rect(xStart - 50, yStart - 100, 300, 200), "Thanks for playing!"); //Display Text

        GUI.skin.label.fontSize = 12;

        // Scores and names are parallel by index, so sname must be at least as long as s. The sort
        // swaps both arrays together to keep each name with its score.
        int[] s = PlayerPrefsX.GetIntArray("Scores"); // get array of scores from PlayerPrefsX 
        string[] sname = PlayerPrefsX.GetStringArray("playerNames"); // get array of playerNames from PlayerPrefsX
     
        // Descending bubble sort that repeats passes until one makes no swap. Empty or
        // single-entry arrays finish after one pass, and equal scores keep their stored order.
        bool swapped = true;
        string tempName; //temo storage for swapping names
        int tempScore; //temp storage for swapping scores
        //bubble sort algorithm for sorting values
        while (swapped)
        {

            swapped = false;
            for (int i = 0; i < s.Length-1; i++) //advance through array/increment
            {
                if (s[i] < s[i + 1]) //check if played score is lower than current array score
                {
                    tempName = sname[i + 1]; //store play name value into tempName
                    tempScore = s[i + 1]; // store player score value into tempScore
                    sname[i + 1] = sname[i]; //place scores into arrays
                    s[i + 1] = s[i];
                    sname[i] = tempName; //place player names into arrays
                    s[i] = tempScore; //place player values into arrays
                    swapped = true; //swapped = true sorting is ture
                }
            }
        }
        GUI.color = Color.green;
        GUI.Label(new Rect(xStart - 240, yStart - 200, 200, 50), "HighScores: "); //Heading for High score list
        GUI.color = Color.blue;

        

        for (int l = 0; l < s.Length; l++)
        {    
            // Rows use a fixed y rather than yStart: row 0 is at 40, row 3 at 115.
            GUI.Label(new Rect(xStart - 130, 40 + 25 * l, 200, 50), " " + s[l]); //Display sorted player scores
            GUI.Label(new Rect(xStart - 250, 40 + 25 * l, 200, 100), " " + sname[l]); //Display Sorted player names

        }
       

        GUI.color = Color.white;
        // Static fields survive scene loads, so the name and scores are cleared before going back
        // to scene 0.
        if (GUI.Button(new Rect (xStart - 220, yStart + 80, 100, 50), "Restart Game")) //Restart button
        {
            PersonShootingController.playername = null; //clear player name
            PersonShootingController.highscore = 0; //clear high score
            PersonShootingController.score = 0; //clear score
            Application.LoadLevel(0); // reloads level
        }

    }
}
