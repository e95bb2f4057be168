/*
 * Bobs the object between y 4 and y -7 at moveSpeed and colours it with changeMaterials by the
 * sign of its y. It plays the "Test" animation when a sphere-tagged object hits it.
 */
using UnityEngine;

[System.Serializable]
public class NetMovementController : MonoBehaviour
{
	public int moveSpeed;

    public Material[] changeMaterials; // to access materials

    private float topmargin;
    private float bottommargin;

    private bool hitmargintop;
    private bool hitmarginbottom;

    public void Start()
    {
        // Only the bottom flag is set at start, so the object first rises; after that the flags
        // flip only at a limit.
        hitmarginbottom = true; //initialiser for hitmarginbottom condition
    }
    public void Update()
	{
        float currposition;
        currposition = transform.position.y;

        topmargin = 4;
        bottommargin = -7;

        if (currposition >= (topmargin))
        {
            hitmargintop = true;
            hitmarginbottom = false;
        }

        if (currposition <= (bottommargin))
        {
            hitmargintop = false;
            hitmarginbottom = true;
        }

        if (hitmargintop == true)
            transform.Translate(Vector3.down * moveSpeed * Time.deltaTime);
        if (hitmarginbottom == true)
            transform.Translate(Vector3.up * moveSpeed * Time.deltaTime);

        // changeMaterials needs at least two entries: index 0 is used above y 0 and index 1 below.
        if (currposition > 0)
            renderer.material = changeMaterials[0];
        if (currposition < 0)
            renderer.material = changeMaterials[1];
	}
    public void OnCollisionEnter(Collision collision) // play animation
    {

        if (collision.gameObject.tag == "sphere")
            animation.Play("Test");
        
    }

	
}
