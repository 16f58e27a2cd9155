using UnityEngine;

public class cloudsScr : MonoBehaviour
{

    private Rigidbody2D rb;

    // Start is called before the first frame update
    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.GetComponent<Rigidbody2D>() != null)
        {
            // Each step the cloud takes half the velocity of whatever body overlaps it, so it
            // drifts along after that body.
            rb.velocity = collision.GetComponent<Rigidbody2D>().velocity / 2;
        }
    }
}
