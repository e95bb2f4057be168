/*
 * Moves the object up and down between y 4 and y -7 at moveSpeed and sweeps it sideways between x
 * 5 and x 12. It also swaps its material depending on which side of y 0 it is on. The direction
 * flags persist between frames, so hitting a limit only reverses the motion, and the object keeps
 * going until it reaches the opposite limit.
 */
using UnityEngine;

[System.Serializable]
public class NetMoveController : MonoBehaviour
{
	public int moveSpeed;

    public Material[] changeMaterials;

    private bool hitmargintop;
    private bool hitmarginbottom;
    private float topmargin;
    private float bottommargin;

    private bool hitleft;
    private bool hitright;

    public void Start()
    {
        // With these starting flags the object first moves down and toward smaller x.
        hitmargintop = true; //initialiser for hitmargintop condition
        hitright = true; //initialiser for hitright condition
    }
   public void Update()
   {
        float currposition;
        currposition = transform.position.y;

        var cposx = transform.position.x;
        topmargin = 4;
        bottommargin = -7;

       if (currposition >= (topmargin))
        {
            hitmargintop = true; //bool value
            hitmarginbottom = false;
        }

        if (currposition <= (bottommargin))
        {
            hitmargintop = false; //bool value
            hitmarginbottom = true;
        }

        if (hitmargintop == true)
            transform.Translate(Vector3.down * moveSpeed * Time.deltaTime); // moving down translate Vector values
        if (hitmarginbottom == true)
            transform.Translate(Vector3.up * moveSpeed * Time.deltaTime); // moving up translate Vector values


        if (cposx >= (12))
        {
            hitleft = false; //bool value
            hitright = true; 
        }

        if (cposx <= (5))
        {
            hitleft = true; //bool value
            hitright = false;
        }

        // The sideways step is a fixed 0.1 per frame and is not scaled by time, so sideways speed
        // follows the frame rate.
        if (hitleft == true)
        {
            var position = transform.position;
            position.x += 0.1f;
            transform.position = position;
        }
        if (hitright == true)
        {
            var position = transform.position;
            position.x -= 0.1f;
            transform.position = position;
        }

        // At exactly y 0 neither branch runs, so the previous material stays.
        if (currposition > 0)
            renderer.material = changeMaterials[0];
        if (currposition < 0)
            renderer.material = changeMaterials[1];
   }
}
