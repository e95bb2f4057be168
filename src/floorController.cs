using UnityEngine;

[System.Serializable]
public class floorController : MonoBehaviour
{
    // Use this for initialization
	public void Start ()
    {
	
	}
	
	// Update is called once per frame
	public void Update ()
    {
	
	}

    /// <summary>
    /// Collisions with the floor have no effect: nothing is scored or destroyed here.
    /// </summary>
    public void OnCollisionEnter(Collision collisionObject)
    {
    }
}
