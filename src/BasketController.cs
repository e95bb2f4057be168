using UnityEngine;

[System.Serializable]
public class BasketController : MonoBehaviour
{
    public int moveSpeed; // field for move speed
	// Use this for initialization
	public void Start ()
    {
	
	}
	
	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime is the fixed timestep, so moveSpeed is in units per
	/// second.
	/// </summary>
	public void FixedUpdate ()
    {
        float moveLorR = Input.GetAxis("Horizontal") * Time.deltaTime * moveSpeed;//left=-1, right=1, none=0
        transform.Translate(Vector3.right * moveLorR);//moves right, left or nothing

    }
}
