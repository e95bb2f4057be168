using UnityEngine;

[System.Serializable]
public class SphereGenerator : MonoBehaviour
{
    public Rigidbody sphere;
    public float delay;
    public int maxSpheres;
    public int numberOfSpheres;
	// Use this for initialization
	public void Start () 
	{
		// Calls generateSpheres after delay seconds and then every delay seconds. The call is by
		// string, so renaming the method stops spawning.
		InvokeRepeating("generateSpheres", delay, delay);
	}
	
	public void generateSpheres ()
    {
        float xLeft;
        float xRight;
        float yTop;
        // The spawn band runs from 10 pixels inside each side edge, 10 pixels below the top of the
        // screen.
        xLeft = Camera.main.ScreenToWorldPoint(new Vector3(10, 0, 0)).x;
        xRight = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width - 10, 0, 0)).x;
        yTop = Camera.main.ScreenToWorldPoint(new Vector3(0,Screen.height -10,0)).y;
        // numberOfSpheres counts live objects tagged "sphere", so destroyed spheres free up slots
        // under the cap.
        if (numberOfSpheres < maxSpheres) // maxium number of spheres
        {
            Rigidbody instantiatedSphere = (Rigidbody)Instantiate(sphere,
                        new Vector3(Random.Range(xLeft, xRight), yTop, 5), // random generation of sphere with x range from left-screen to right-screen
                        Quaternion.identity); // no rotation
            // Integer Random.Range excludes its max, so drag is 3..9.
            instantiatedSphere.drag = Random.Range(3, 10); // random drag from 3-10
        }
    }

    public void OnGUI()
    {
        GUI.color = Color.red;
        GUI.Label(new Rect(10, 10, 200, 50), "Number of spheres: " + numberOfSpheres + "/" + maxSpheres); // display number of spheres generated
    }

    public void Update()
    {
        numberOfSpheres = GameObject.FindGameObjectsWithTag("sphere").Length; // find objects with tag name "sphere"
    }
}
