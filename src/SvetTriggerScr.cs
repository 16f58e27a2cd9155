/*
 * A one-shot light trigger. The first player entry plays sound id and shows the first child.
 * refresh puts the child back at the position saved in Awake, hides it and re-arms the trigger.
 */
using UnityEngine;

public class SvetTriggerScr : MonoBehaviour
{
    private GameObject go;

    private bool flag;

    private Vector3 vec;

    public int id = 10;

    void Awake()
    {

        go = this.transform.GetChild(0).gameObject;

        vec = this.transform.GetChild(0).position;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (flag)
        {
            return;
        }
        if (collision.tag == "Player")
        {
            flag = true;

            SoundBarScr.instance.play(id);

            go.SetActive(true);
        }
    }

    public void refresh()
    {
        this.transform.GetChild(0).position = vec;

        flag = false;

        go.SetActive(false);
    }
}
