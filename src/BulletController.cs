using UnityEngine;

[System.Serializable]
public class BulletController : MonoBehaviour
{
    public Rigidbody randomTarget;
    // Use this for initialization
    public void Start()
    {
    }
    // Update is called once per frame
    public void Update()
    {
    }

    public void OnCollisionEnter(Collision collision)
    {

        // Only a "target" hit removes both objects and spawns one replacement, so the number of
        // targets stays the same.
        if (collision.gameObject.tag == "target")
        {
            Destroy(gameObject); // destroy bullet
            Destroy(collision.gameObject); // destroy target

            // Integer Random.Range excludes its max, so x is -5..4, y is 0..5 and z is always 5.
            Instantiate(randomTarget,
                        new Vector3(Random.Range(-5, 5), Random.Range(0, 6), 5),
                        Quaternion.identity); // create random target
        }
    }

    /// <summary>
    /// Bullets that leave every camera's view are removed.
    /// </summary>
    public void OnBecameInvisible()
    {
        Destroy(gameObject); // destroy bullet
    }
}
