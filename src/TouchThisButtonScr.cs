/*
 * A press button. A press plays its sound, calls ds.doThis(0) and sinks the second child by 0.1.
 * Release restores the child, shows boom and disables the button. With chlvl 4, input is ignored
 * until stage 3 sees the hero left of x 50.
 */
using UnityEngine;

public class TouchThisButtonScr : MonoBehaviour
{
    private GameObject go1, go2;

    private bool flag;

    public DoSmthOnScr ds;

    public GameObject boom;

    public int chlvl = 0;

    private Transform tr;

    private Vector3 v1, v2;

    private bool isPressed;

    private AudioSource aus;

    void Awake()
    {
        go1 = this.transform.GetChild(0).gameObject;
        go2 = this.transform.GetChild(1).gameObject;

        tr = go2.transform;

        v1 = tr.localPosition;
        v2 = tr.localPosition;

        v2.y -= 0.1f;

        aus = this.GetComponent<AudioSource>();

        // With the default chlvl of 0, any nowLevel of 0 or more disables the button at once.
        if (MyConst.nowLevel >= chlvl)
        {
            this.gameObject.SetActive(false);
        }

        // A chlvl of 4 starts locked. Update unlocks it.
        if (chlvl == 4)
        {
            flag = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (chlvl == 4)
        {
            if (MyConst.nowLevel == 3)
            {
                if (flag)
                {
                    if (HeroScr.instance.getPlace().x < 50)
                    {
                        flag = false;
                    }
                }
            }
        }
    }

    void OnMouseDown()
    {
        if (flag)
        {
            return;
        }

        if (MyConst.isSound)
        {
            aus.Play();
        }
        ds.doThis(0);

        tr.localPosition = v2;
        
    }

    void OnMouseUp()
    {
        if (flag)
        {
            return;
        }
        tr.localPosition = v1;
        boom.SetActive(true);
        this.gameObject.SetActive(false);
        // Only the chlvl 4 button reports to partScr, and only on release.
        if (chlvl == 4)
        {
            partScr.instance.doThis(1);
        }
    }
}
