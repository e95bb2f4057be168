using UnityEngine;

[System.Serializable]
public class PivotController : MonoBehaviour
{
    public int rotationSpeed;
    public PersonShootingController mySpeedForce;
    public Font myFont;
    private float startTime;
	// Use this for initialization
	public void Start () 
	{
		
	}
	
	// Update is called once per frame
	public void Update () 
	{
        // Looked up every frame so the reference follows the Player in the current scene.
        mySpeedForce = (PersonShootingController) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(PersonShootingController));
		transform.Rotate(Vector3.forward * Input.GetAxis("Vertical") * rotationSpeed * Time.deltaTime);

	    // eulerAngles.z is in 0..360, so a tilt the other way reads as 350. A rounded 10 or more snaps
	    // back to 9 and a rounded 350 or less to 351, keeping aim within about ten degrees each way.
	    if (Mathf.Round(transform.eulerAngles.z) >= 10 && transform.eulerAngles.z < 180)
	    {
	        var angles = transform.eulerAngles;
	        angles.z = 9;
	        transform.eulerAngles = angles;
	    }

	    if (Mathf.Round(transform.eulerAngles.z) <= 350 && transform.eulerAngles.z > 180)
	    {
	        var angles = transform.eulerAngles;
	        angles.z = 351;
	        transform.eulerAngles = angles;
	    }
	}

    public void OnGUI()
    {
        GUI.skin.label.font = myFont; //apply font to the skin label
        // Outside levels 1 to 3, the color and font size stay at whatever was set last.
        if (Application.loadedLevel == 1) //if appliaction equals level 1
        {
            GUI.color = Color.white; //white label color
            GUI.skin.label.fontSize = 12; //font size label
        }

        if (Application.loadedLevel == 2)
        {
            GUI.color = Color.red;
            GUI.skin.label.fontSize = 10; //font size label
        }

        if (Application.loadedLevel == 3)
        {
            GUI.color = Color.blue;
            GUI.skin.label.fontSize = 20; //font size label
        }

        // Reads the live force from the Player's shooting controller, which is 0 whenever space is
        // idle.
        GUI.Label(new Rect(100, 10, 500, 6100), "Force: " + mySpeedForce.amountofForce); //label to display force
        GUI.Label(new Rect(10, 10, 100, 100), "Score: " + PersonShootingController.score); //label to display current score

        GUI.Label(new Rect(10, 70, 200, 300), "High Score: " + PersonShootingController.highscore); //label to display high score
        GUI.Label(new Rect(10, 30, 200, 200), "Player Name: " + PersonShootingController.playername); //label to display player Name
        // Shows the count against the limit, e.g. "3/10".
        GUI.Label(new Rect(10, 50, 200, 200), "Attempts: " + PersonShootingController.attemptnumber + "/" + PersonShootingController.attempts); //Label to display attempt numbers
    }
}
