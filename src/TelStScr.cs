/*
 * Teleports the player to new_place.x on each entry and plays sound 9. For a trigger not right of
 * x 20, the second and every later entry also calls partScr.instance.doThis(3).
 */
using UnityEngine;

public class TelStScr : MonoBehaviour
{
    public Vector2 new_place;

    private int count;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {

            SoundBarScr.instance.play(9);

            
            HeroScr.instance.setX(new_place.x);

            if (!(this.transform.position.x > 20))
            {

                ++count;

                if (count >= 2)
                {

                    partScr.instance.doThis(3);


                }
            }

        }
    }
}
