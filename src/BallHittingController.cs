using UnityEngine;

[System.Serializable]
public class BallHittingController : MonoBehaviour
{
    [System.NonSerialized]
    public static bool isStickHit; //static field
    public Material[] materials; // to access materials
	// Use this for initialization
	public void Start () 
    {
        isStickHit = false; //initialiser for static field
        renderer.material = materials[0];
	}
	
	// Update is called once per frame
	public void Update () 
    {
	
	}
    public void OnCollisionEnter(Collision collision)
    {
        // Each hit toggles between materials[0] and materials[1]. The name check matches Unity's
        // per-renderer copy of the material, which carries the " (Instance)" suffix.
        if (renderer.material.name.Equals("BasketballStickMaterial (Instance)")) //checking to make sure material colour is not blue
        {
            renderer.material = materials[0];//change colour to red
        }
        else
        {
            renderer.material = materials[1];//change colour to blue
        }
        isStickHit = true;
        // Any collision decrements the shared counter, whatever the other object is.
        PersonShootingController.hittingobject--;
        // Only objects tagged "Player" are pushed one unit toward negative x.
        if(collision.gameObject.tag == "Player")
        {
            var pos = collision.gameObject.transform.position;
            pos.x -= 1;
            collision.gameObject.transform.position = pos;
        }
    }
    public void OnCollisionExit(Collision collision)
    { 
        
    }

}
