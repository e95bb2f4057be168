/*
 * Moves the object sideways from the horizontal input axis, and nudges it back 0.3 per frame when
 * its rounded x goes past 5 or -13.
 */
using UnityEngine;

[System.Serializable]
public class PersonController : MonoBehaviour
{
	public int moveSpeed;


    // Use this for initialization
	public void Start () 
		{
		
		}

	
	// Update is called once per frame
	public void Update ()
    {
        transform.Translate(Vector3.right * Input.GetAxis("Horizontal") * moveSpeed * Time.deltaTime);
        // Because x is rounded first, 5.4 rounds to 5 and stays, while 5.6 rounds to 6 and is
        // pushed back.
        if (Mathf.Round(transform.position.x) > 5)
        {
            var position = transform.position;
            position.x -= 0.3f;
            transform.position = position;
        }
	    if (Mathf.Round(transform.position.x) < -13)
	    {
	        var position = transform.position;
	        position.x += 0.3f;
	        transform.position = position;
	    }
	}
}
