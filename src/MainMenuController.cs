using UnityEngine;


[System.Serializable]
public class MainMenuController : MonoBehaviour
{
    public Font usernamefont;
    public Font highscoresfont;
    public GUISkin theme;
    public string sname; //string
    /// <summary>
    /// A public serialized field takes its Inspector value after the constructor, which can replace
    /// this default.
    /// </summary>
    public MainMenuController()
    {
        sname = "Username"; //variable initialiser
    }


    public void OnGUI()
    {
        GUI.skin = theme; //apply to gui
        
        //storing starting positions in these varaibles -- perpetual values
        var xStart = Camera.main.WorldToScreenPoint(new Vector3(0,0,0)).x; // starting position of the begining X/Gui item
        var yStart = Camera.main.WorldToScreenPoint(new Vector3(0,0,0)).y; //starting position of the begining Y/Gui item
        GUI.skin.label.font = usernamefont;
        GUI.Label(new Rect(xStart - 50, yStart + 70, 200, 50), "Enter Username Here:"); //label denoting where to place username
        // Input is capped at 40 characters. If left unchanged, "Username" itself becomes the
        // player name.
        sname = GUI.TextField(new Rect(xStart - 50, yStart + 90, 150, 20), sname, 40); //text box for player to enter user name 

        // Scores and names are parallel by index, so names must be at least as long as s.
        int[] s = PlayerPrefsX.GetIntArray("Scores"); // get array of scores from PlayerPrefsX 
        string[] names = PlayerPrefsX.GetStringArray("playerNames"); // get array of playerNames from PlayerPrefsX

        // Same descending bubble sort as the end screen: it stops after a pass with no swap and
        // keeps the order of equal scores.
        bool swapped = true;
        string tempName; //temo storage for swapping names
        int tempScore; //temp storage for swapping scores
        //bubble sort algorithm for sorting values
        while (swapped)
        {
            
            swapped = false;
            for (int i = 0; i < s.Length - 1; i++)
            {
                if (s[i] < s[i + 1])
                {
                    tempName = names[i + 1];
                    tempScore = s[i + 1];
                    names[i + 1] = names[i];
                    s[i + 1] = s[i];
                    names[i] = tempName;
                    s[i] = tempScore;
                    swapped = true;
                }
            }
        }
        GUI.skin.label.font = highscoresfont;
        GUI.Label(new Rect(xStart - 300, yStart - 150, 200, 50), "High Scores: "); //Display "High scores" label

        
        for (int l = 0; l < s.Length; l++)
        {
            
            GUI.color = Color.cyan;
            GUI.skin.label.fontSize = 12;
            // Rows start at y 90 and step 25 pixels, so the fifth row (l = 4) is at 190.
            GUI.Label(new Rect(xStart - 200, 90 + 25 * l, 200, 50), " " + s[l]); //Display player scores
            GUI.Label(new Rect(xStart - 300, 90 + 25 * l, 200, 100), " " + names[l]); //Display player names
            
        }


        GUI.color = Color.black;
        if (GUI.Button(new Rect(xStart - 30, yStart - 60, 100, 50), "Play Game")) //Player game button
        {
            // playername must be set before loadScore, which looks up this name and may add it to
            // the stored table.
            PersonShootingController.playername = sname;//store username into playername field
            PersonShootingController.loadScore();//call load score function
            // The name and high score reach level 1 only through the static fields.
            Application.LoadLevel(1);//load level 1
        }

    }

}
