/*
 * A story wall that, in Awake, hides itself according to saved progress and the current level.
 * While shown, a player collision reveals its first child, and doThis hides the wall.
 */
using UnityEngine;

public class StoryWallScr : DoSmthOnScr
{
    public bool flag;
    public bool flag2;

    public int chlvl = 2;

    void Awake()
    {
        if (flag)
        {
            if (PlayerPrefs.GetInt("maxLevel", 0) > 6)
            {
                this.gameObject.SetActive(false);
            }
        }

        if (flag2)
        {
            if (MyConst.nowLevel == 70)
            {
                // On level 70 with flag2 set, visibility follows MyConst.flag70.
                this.gameObject.SetActive(MyConst.flag70);
            }
        }

        // Runs last, so at or above chlvl the wall is hidden even if flag2 showed it.
        if (MyConst.nowLevel >= chlvl)
        {
            this.gameObject.SetActive(false);
        }

    }
    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            this.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    public override void doThis(int id)
    {
        this.gameObject.SetActive(false);
    }

    public override void undoThis(int id)
    {

    }
}
