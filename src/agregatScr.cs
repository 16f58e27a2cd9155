/*
 * A machine that falls apart on first contact with the player or with an object named help2body.
 * The help2body path stores "agregat" = 1 in PlayerPrefs, and Awake then jumps straight to the
 * collapsed state. The player path moves the hero to (-40, -2) after 1 s and, 3 s later, shows a
 * text and the restart object. That path does not store the flag.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

public class agregatScr : MonoBehaviour
{

    private Animator anim;
    public LocTextScr lts;
    public GameObject restart;
    public GameObject boom;
    public GameObject sound;

    public RotationMovingScr[] rs; 

    void Awake()
    {
        anim = this.GetComponent<Animator>();
        if (PlayerPrefs.GetInt("agregat", 0) == 1)
        {
            // A normalized time of 1.0 starts the clip at its end, so the collapsed pose is shown
            // at once.
            anim.Play("agregatRazval", -1, 1.0f);
            foreach (RotationMovingScr r in rs)
            {
                r.slowDisable(0.005f);
            }
            sound.SetActive(false);
        }
    }

    void Update()
    {
        
    }

    private bool flag;

    public void OnTriggerEnter2D(Collider2D collision)
    {
        // One-shot guard shared by both trigger paths.
        if (flag)return;

        if (collision.tag == "Player")
        {
            flag = true;
            setText();
            razval();
            StartCoroutine(removeHero());
        }else if (collision.name == "help2body")
        {
            flag = true;
            setText();
            razval();
            StartCoroutine(prostoRazval());
        }
    }

    public void setText()
    {
        lts.setText("text1_50");
    }

    public void razval()
    {
        boom.SetActive(true);
        foreach(RotationMovingScr r in rs)
        {
            r.slowDisable(0.005f);
        }
    }

    IEnumerator prostoRazval()
    {
        yield return new WaitForSeconds(1f);
        anim.Play("agregatRazval");
        PlayerPrefs.SetInt("agregat", 1);
        sound.SetActive(false);
    }

    /// <summary>
    /// Waits 1 s, moves the hero, plays the collapse, then after 3 s more shows text1_51 and the
    /// restart object.
    /// </summary>
    IEnumerator removeHero()
    {
        yield return new WaitForSeconds(1f);
        HeroScr.instance.setPlace(-40, -2);
        anim.Play("agregatRazval");
        yield return new WaitForSeconds(3f);
        lts.setText("text1_51");
        restart.SetActive(true);
        sound.SetActive(false);
    }
}
