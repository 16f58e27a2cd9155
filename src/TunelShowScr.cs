/*
 * Fades the sprite out while the player is inside the trigger and back in when the player leaves.
 * The fade runs in FixedUpdate from the current alpha, so leaving mid-fade reverses it smoothly.
 */
using UnityEngine;

public class TunelShowScr : MonoBehaviour
{

    private SpriteRenderer sr;

    private Color clr;

    // Start is called before the first frame update

    void Awake()
    {
        sr = GetComponent<SpriteRenderer>();

        clr = sr.color;
    }

    void Start()
    {
        
    }

    /// <summary>
    /// 0 means idle, 1 means fading out and 2 means fading in. Each state returns to 0 when alpha
    /// reaches 0 or 1.
    /// </summary>
    private int state = 0;

    /// <summary>
    /// 0.02 per physics step gives 50 steps for a full fade, which is 1 s at Unity's default 0.02 s
    /// fixed timestep.
    /// </summary>
    private float spd = 0.02f;

    private void FixedUpdate()
    {
        if (state == 1)
        {
            clr.a -= spd;
            if (clr.a <= 0)
            {
                state = 0;
                clr.a = 0;
            }
            sr.color = clr;
        }
        if (state == 2)
        {
            clr.a += spd;
            if (clr.a >= 1)
            {
                state = 0;
                clr.a = 1;
            }
            sr.color = clr;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            state = 1;
        }
    }


    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            state = 2;
        }
    }
}
