using UnityEngine;

[System.Serializable]
public class NetController : MonoBehaviour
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
        /// A "sphere" adds 1 point, and a "powerup" adds 2 and also removes one object tagged
        /// "poweruppivot".
        /// </summary>
        public void OnCollisionEnter(Collision collision)        //Collision event, score increment.
        {
        if (collision.gameObject.tag == "sphere")
            {
                // score is static, so the HUD and the saved table read this same value.
                PersonShootingController.score++;
                Destroy(collision.gameObject);
            }

        if (collision.gameObject.tag == "powerup") //if powerU object = tag with spherePowerup
            {
                PersonShootingController.score += 2; // score += 2 added to the powerup
                Destroy(collision.gameObject);
                // Only the first pivot the tag search returns is removed per power-up hit.
                Destroy(GameObject.FindGameObjectWithTag("poweruppivot")); // destroy powerup pivot
            }
        }
        
        
        public void OnGUI() 
        {
        }
        
}
