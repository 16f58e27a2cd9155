using UnityEngine;

public class TouchInTrigerScr : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The collider is a trigger only while it is being pressed, so things can pass through it
    /// while the press lasts.
    /// </summary>
    void OnMouseDown()
    {
        this.GetComponent<Collider2D>().isTrigger = true;

    }

    void OnMouseUp()
    {
        this.GetComponent<Collider2D>().isTrigger = false;
    }
}
