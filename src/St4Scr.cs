/*
 * Runs a multi-stage story scene. Each frame it reads StoryScr.instance.nowLevel and applies that
 * stage's rules. A four-piece frame (ram1 to ram4) is placed around the camera edges by createCam,
 * and zamena swaps its right piece for ramka3. The load7 to load11 methods rebuild the scene for a
 * saved stage, and calls to StoryScr.instance.save move the story forward. Timed steps are started
 * with Invoke by method name, so those methods must keep their exact names, and one CancelInvoke
 * in Update drops every pending one.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class St4Scr : MonoBehaviour
{
    /// <summary>
    /// Holds an AcselScr, which Start caches in acsAs. acselS enables it, stage 8 switches its mode
    /// and stage 7001 sets its speed.
    /// </summary>
    public GameObject acsel;

    /// <summary>
    /// Arrow markers that setPlase lays over the UI buttons. The arrow markers are also used in the
    /// stage 9 frame break and in load10 and load11.
    /// </summary>
    public GameObject arL, arR, arU, arHelp, arPause;

    /// <summary>
    /// Frame pieces as createCam places them: ram1 at the top, ram4 at the bottom, ram3 on the left
    /// and ram2 on the right. The first child of ram1 is the line that the pause animation shrinks
    /// and regrows.
    /// </summary>
    public GameObject ram1, ram2, ram3, ram4;

    public GameObject warningText;

    /// <summary>
    /// Slid down and back up by the pause animation. Its local position is tracked in pvec.
    /// </summary>
    public GameObject pauseGO;

    public GameObject textAcsEn;

    public GameObject rest;

    /// <summary>
    /// Hidden the first time the camera rises above y 10 in stage 9. This also lowers niz_y.
    /// </summary>
    public GameObject block10;

    public GameObject dopText;

    public GameObject dopBlock;

    public GameObject portal;

    public GameObject rope;


    public Animator uiAnim;
    /// <summary>
    /// Hidden on the first trigger entry by the player.
    /// </summary>
    public GameObject[] toDis;

    /// <summary>
    /// 0 means idle, 1 means the pause animation is running and 2 means the resume animation is
    /// running. clkPause2 and clkResume2 set it, and FixedUpdate puts it back to 0 when the
    /// animation ends.
    /// </summary>
    private int pauseflag;

    private int stage8Mode;

    /// <summary>
    /// Counts how often the camera pushed against the bottom frame in stage 9. The frame breaks at
    /// 4.
    /// </summary>
    private int st9count;

    /// <summary>
    /// Stage 10 descent steps. It goes from 0 to 1 when the hero falls below y 13.5 and from 1 to 2
    /// below y 10, and never goes back.
    /// </summary>
    private int vnizState;

    /// <summary>
    /// One-shot guard for OnTriggerEnter2D.
    /// </summary>
    private bool flag;

    private Vector3 pvec, mvec;

    private Transform topLine;

    public GameObject ramkaBoom;


    private Vector3 vec;

    /// <summary>
    /// flag9 is set when stage 9 ends and is cleared once the camera reaches y 21. invokesCancelled
    /// makes CancelInvoke run only once.
    /// </summary>
    private bool flag9, invokesCancelled;

    /// <summary>
    /// Set after a counted hit and cleared when the camera drops below y 0, so one long push counts
    /// as a single hit.
    /// </summary>
    private bool flag9_udar;
    private bool lvl10 = true;
    /// <summary>
    /// Lowest camera y allowed while dragging in stage 9. It becomes -14 once block10 is hidden or
    /// the frame breaks.
    /// </summary>
    private float niz_y = -1f;
    /// <summary>
    /// dy holds the previous pointer y between frames and is then reused as the movement delta.
    /// worldPerPixel is the vertical world size of one screen pixel.
    /// </summary>
    private float dy, worldPerPixel;
    /// <summary>
    /// Drag multiplier. It rises to 0.5 after the first hit.
    /// </summary>
    private float spd_cam = 0.3f;
    private bool frameIntact = true;

    // Start is called before  the first frame update
    private void Start()
    {
        // Start needs ram1 to have at least one child.
        topLine = ram1.transform.GetChild(0);

        // Full width of the top line. The resume animation grows the line back to this width.
        w0scale = topLine.localScale.x;

        pvec = pauseGO.transform.localPosition;

        acsAs = acsel.GetComponent<AcselScr>();

        // From stage 8 onward the rope is shown as soon as the scene starts.
        if (StoryScr.instance.moreThan(7)){

            rope.SetActive(true);

        }




    }

    private bool flag6, flagEnd;

    private AcselScr acsAs;

    private float textDelay = 3;

    public GameObject lastBlock, endAnim;

    // Update is called once per frame
    private void Update()
    {
        // Stage 70 skips every per-frame rule below, the flag9 and invokesCancelled checks
        // included.
        if (StoryScr.instance.nowLevel == 70)
        {

            return;

        }

        // Stage 9: dragging with the pointer pans the camera vertically.
        if (StoryScr.instance.nowLevel == 9)
        {

            if (Input.GetMouseButtonDown(0))
            {

                // Worked out again at each press from world y of pixel rows 1 and 0, so it follows
                // the current camera size.
                worldPerPixel = Camera.main.ScreenToWorldPoint(new Vector3(0,1,0)).y - Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;

                mvec = Input.mousePosition;

                dy = mvec.y;


            }

            if (block10.activeSelf)
            {
                // Checked every frame while block10 is active, but it acts only once because
                // block10 is then hidden.
                if (CameraFollowScr.instance.getPos().y > 10)
                {
                    block10.SetActive(false);
                    niz_y = -14;
                }
            }
            

            if (Input.GetMouseButton(0))
            {

                mvec = Input.mousePosition;

                // The delta is previous y minus current y, so dragging downward moves the camera
                // up. Example: 500 to 450 gives 50, and with worldPerPixel 0.02 and spd_cam 0.3
                // the camera rises 0.3 units.
                dy = dy - mvec.y;

                dy = dy * worldPerPixel * spd_cam;

                float ny = CameraFollowScr.instance.transform.position.y + dy;
                

                ny = Mathf.Clamp(ny, niz_y, 20f);

                if (st9count < 4)
                {
                    // The camera's bottom edge has passed the bottom frame. ny is pulled back so
                    // that edge rests on ram4, and a hit is counted unless one is already pending.
                    if (ny - CameraFollowScr.instance.getHeightWC()/2 > ram4.transform.position.y)
                    {
                        ny = ram4.transform.position.y + CameraFollowScr.instance.getHeightWC()/2;

                        if (!flag9_udar)
                        {
                            ++st9count;
                            // The first hit shows two messages. The second hit shows a message and
                            // clears it later.
                            if (st9count == 1)
                            {
                                SoundBarScr.instance.play(3);
                                warningText.GetComponent<LocTextScr>().setText("text0_25");
                                warningText.GetComponent<LocTextScr>().setText("text0_26", 3, 3);
                            }
                            if (st9count == 2)
                            {
                                SoundBarScr.instance.play(3);
                                warningText.GetComponent<LocTextScr>().setText("text0_26");
                                warningText.GetComponent<LocTextScr>().clear(10);
                            }

                            // Every counted hit plays sound 6 and speeds up the drag.
                            SoundBarScr.instance.play(6);

                            spd_cam = 0.5f;

                            flag9_udar = true;

                        }
                    }

                    if (flag9_udar)
                    {
                        // The camera must go below y 0 before the next hit can count.
                        if (ny < 0)
                        {
                            flag9_udar = false;
                        }
                    }
                }
                
                CameraFollowScr.instance.setPlace(CameraFollowScr.instance.transform.position.x, ny, 0);

                // The current pointer y becomes the reference for the next frame, so each frame
                // moves by that frame's delta only.
                dy = mvec.y;

                // Either the hero above y 21 or the camera above y 19 ends stage 9. Both checks
                // run each frame while the button is held, so both can fire together. In that case
                // moveToPlace with last argument 4 is the later call.
                if (HeroScr.instance.getPlace().y > 21)
                {
                    flag9 = true;
                    StoryScr.instance.save(10);
                    CameraFollowScr.instance.moveToPlace(-20, 21, 12);
                }
                if (ny > 19)
                {
                    flag9 = true;
                    StoryScr.instance.save(10);
                    CameraFollowScr.instance.moveToPlace(-20, 21, 4);
                }

                if (st9count >= 4)
                {
                    // On the fourth hit the frame is broken: the frames are hidden, the pause is
                    // undone, and the lowest camera y is opened to -14. The frameIntact flag makes
                    // sure this runs only once.
                    if (CameraFollowScr.instance.getBotWC() >= ram4.transform.position.y - 0.2f && frameIntact)
                    {
                        SoundBarScr.instance.play(7);
                        frameIntact = false;
                        ramkaBoom.SetActive(true);
                        ram1.SetActive(false);
                        ram2.SetActive(false);
                        ram3.SetActive(false);
                        ram4.SetActive(false);
                        ramka3.SetActive(false);
                        // Sets pauseflag to 2, which restores the top line and pauseGO, and gives
                        // the hero gravity again.
                        clkResume2();

                        // Sends the help arrow spinning to (-28, 23), the spot where load10 and
                        // load11 place it.
                        arHelp.GetComponent<MovingScr>().moveTo(-28, 23, 0.05f);
                        arHelp.GetComponent<MovingScr>().turnTo(-480f, 0.14f);
                        arHelp.GetComponent<MovingScr>().setSlowDown(0.1f);

                        setMusicOLevelScr.instance.setMusic(2);

                        niz_y = -14;
                    }
                }

            }

        }


        // Descent sequence for stages 10 to 999. Each vnizState step fires once.
        if (StoryScr.instance.nowLevel >= 10 && StoryScr.instance.nowLevel < 1000)
        {
            if (vnizState == 0)
            {
                if (HeroScr.instance.getY() < 13.5f)
                {
                    vnizState = 1;
                    dopText.SetActive(true);
                    dopBlock.SetActive(true);
                    dopText.GetComponent<LocTextScr>().clear(3);
                    portal.SetActive(true);
                    // Started by name. moveHero1 runs after 1 s and portalChange after 2 s, and
                    // both are dropped if CancelInvoke runs first.
                    Invoke("portalChange", 2);
                    Invoke("moveHero1", 1);
                }
            }
            if (vnizState == 1)
            {
                if (HeroScr.instance.getY() < 10)
                {
                    vnizState = 2;
                    dopText.GetComponent<LocTextScr>().setText("text0_10");
                    dopText.GetComponent<LocTextScr>().clear(3);
                    // cafinv starts camera following again after 2 s.
                    Invoke("cafinv", 2);
                    warningText.GetComponent<LocTextScr>().clear();
                    dopBlock.SetActive(false);
                    CameraFollowScr.instance.changeMinMax(-20f, -20f, -11f, 21f);

                    
                }
            }

        }

        if (flag9)
        {
            // Compared with ==, so preload11 runs only when the camera y is exactly 21.
            if (CameraFollowScr.instance.transform.position.y == 21)
            {
                flag9 = false;
                preload11();
            }
        }

        if (!invokesCancelled)
        {
            // Once the hero is above y 22, every pending Invoke on this component is dropped,
            // including the text timers and the portal steps.
            if (HeroScr.instance.getY() > 22)
            {
                invokesCancelled = true;
                CancelInvoke();
            }
        }
    }

    void cafinv()
    {
        CameraFollowScr.instance.comeAndFollow(12.0f);
    }
    /// <summary>
    /// Invoked 1 s after vnizState reaches 1.
    /// </summary>
    void moveHero1()
    {
        HeroScr.instance.setPlace(-27, 18);
    }
    /// <summary>
    /// Invoked 2 s after vnizState reaches 1. It shrinks the portal to zero scale.
    /// </summary>
    void portalChange()
    {
        portal.GetComponent<ScaleMovingScr>().changeTo(new Vector3(0, 0, 0));
    }



    private void FixedUpdate()
    {
        // Stage 6 shows text0_23 once, after the hero is both left of x -10 and below y -3.5.
        if (StoryScr.instance.nowLevel ==  6)
        {
            if (HeroScr.instance.getX() < -10)
            {
                if (flag6 == false)
                {
                    if (HeroScr.instance.getY() < -3.5f)
                    {
                        flag6 = true;
                        warningText.GetComponent<LocTextScr>().setText("text0_23", 3);
                    }
                }
            }
        }
        if (StoryScr.instance.nowLevel==7001)
        {
            // The hero has climbed past the top frame by 0.5 or above y 9.8. Stage 8 is saved and
            // its text is shown.
            if (HeroScr.instance.getY() > ram1.transform.position.y +0.5f || HeroScr.instance.getY() > 9.8f){

                StoryScr.instance.save(8);
                text8();

            }
        } 
        if (StoryScr.instance.nowLevel == 8)
        {
            if (HeroScr.instance.getY() > 9.8f)
            {
                // stage8Mode keeps setMode from being called every physics step. The mode is
                // changed only when the hero crosses y 9.8 in either direction.
                if (stage8Mode == 0)
                {
                    acsel.GetComponent<AcselScr>().setMode(1);
                    stage8Mode = 1;
                }
            }
            else
            {
                if (stage8Mode == 1)
                {
                    acsel.GetComponent<AcselScr>().setMode(0);
                    stage8Mode = 0;
                }
            }
        }

        // Pause animation. The top line shrinks by 1 unit per physics step. Once it is narrower
        // than half its full width, pauseGO slides down 0.05 per step until y -3.6, and then the
        // animation ends.
        if (pauseflag == 1)
        {
            if (topLine.localScale.x > 0)
            {
                topLine.localScale += 1 * Vector3.left;
            }
            else
            {
                if (topLine.localScale.x < 0)
                {
                    // Adding x times left cancels a negative scale, so an overshoot snaps to 0.
                    // Example: -0.4 plus 0.4 gives 0.
                    topLine.localScale += topLine.localScale.x * Vector3.left;
                }
            }
            // Example: with w0scale 10, the slide starts on the step that brings the width to 4,
            // because 4 is below 5.
            if (topLine.localScale.x < w0scale / 2)
            {
                pvec.y-=0.05f;
                if (pvec.y < -3.6f)
                {
                    pvec.y = -3.6f;
                    pauseflag = 0;
                }
            }
            pauseGO.transform.localPosition = pvec;
        }
        // Resume animation, the pause in reverse. pauseGO rises 0.05 per step to y 0, and only
        // then does the line grow 1 per step, clamped at w0scale.
        if (pauseflag == 2)
        {
            pvec.y += 0.05f;
            if (pvec.y > 0)
            {
                pvec.y = 0;
            }
            pauseGO.transform.localPosition = pvec;
            if (pvec.y == 0)
            {
                if (topLine.localScale.x < w0scale)
                {
                    topLine.localScale += 1 * Vector3.right;
                }
                if (topLine.localScale.x > w0scale)
                {
                    topLine.localScale = new Vector3(w0scale, topLine.localScale.y, 1);
                }
                if (topLine.localScale.x == w0scale)
                {
                    pauseflag = 0;
                }
            }

        }

        // Stage 7001 ending run. The speed is 5 left of x -9 and 2 from there on. Past x -7.5
        // everything stops, the camera zooms, blink runs after 2 s and restart after 4 s, and
        // flagEnd keeps this from repeating.
        if (StoryScr.instance.nowLevel == 7001)
        {
            if (flagEnd == false)
            {

                if (HeroScr.instance.getPlace().x > -9f)
                {
                    acsAs.setSpeed(2f);
                }
                else
                {
                    acsAs.setSpeed(5f);
                }

                if (HeroScr.instance.getPlace().x > -7.5f)
                {
                    acsAs.setSpeed(0f);
                    flagEnd = true;

                    CameraFollowScr.instance.changeScale(10f);
                    level1text.setText("pretext0_7_10");

                    Invoke("blink", 2);
                    Invoke("restart", 4);

                }
            }
        }
    }
    public GameObject[] obj7Switch;
    public void blink()
    {
        endAnim.SetActive(true);
    }

    /// <summary>
    /// Saves stage 0, puts the time scale back to 1 and reloads the active scene.
    /// </summary>
    public void restart()
    {
        StoryScr.instance.save(0);
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }



    /// <summary>
    /// upBroken and brokes are used by brokenOne. w0scale is the full width of the top line, taken
    /// in Start.
    /// </summary>
    private bool upBroken;
    private int brokes;
    private float w0scale;

    /// <summary>
    /// Stands in for the right frame piece ram2 after zamena.
    /// </summary>
    public GameObject ramka3;

    public LocTextScr level1text;
    public GameObject door, anim2;


    /// <summary>
    /// On the first player entry before stage 7, the five arrows are laid over the UI buttons, the
    /// real buttons are switched off, the hero is stopped, toDis is hidden and the frame is built.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (flag || StoryScr.instance.nowLevel >= 7)
        {
            return;
        }
        if (collision.tag == "Player")
        {
            flag = true;
            arL.SetActive(true);
            arR.SetActive(true);
            arU.SetActive(true);
            arHelp.SetActive(true);
            arPause.SetActive(true);

            setPlase(arL.transform, StoryUIscr.instance.bLeft.transform.GetChild(0));
            setPlase(arR.transform, StoryUIscr.instance.bRight.transform.GetChild(0));
            setPlase(arU.transform, StoryUIscr.instance.bUp.transform.GetChild(0));
            setPlase(arHelp.transform, StoryUIscr.instance.bHelp.transform.GetChild(0));
            setPlase(arPause.transform, StoryUIscr.instance.bPause.transform.GetChild(0));


            StoryUIscr.instance.switchButtons(false);
            HeroScr.instance.stopLeft();

            if (toDis.Length != 0)
            {
                foreach (GameObject g in toDis)
                {
                    g.SetActive(false);
                }
            }

            createCam();
        }
    }

    /// <summary>
    /// Rebuilds stage 7: only the help and pause arrows, the frame at scale 12, and obj7Switch
    /// flipped.
    /// </summary>
    public void load7()
    {
        arHelp.SetActive(true);
        arPause.SetActive(true);

        setPlase(arHelp.transform, StoryUIscr.instance.bHelp.transform.GetChild(0));
        setPlase(arPause.transform, StoryUIscr.instance.bPause.transform.GetChild(0));

        StoryUIscr.instance.switchButtons(false);
        arL.SetActive(false);
        arR.SetActive(false);
        arU.SetActive(false);

        createCam();
        CameraFollowScr.instance.setScale(12);

        warningText.SetActive(true);

        foreach (GameObject g in obj7Switch)
        {
            // Uses activeInHierarchy, so an object under an inactive parent is switched on even if
            // it is already active itself.
            g.SetActive(!g.activeInHierarchy);
        }

        warningText.GetComponent<LocTextScr>().setText("pretext0_7_3");

    }

    /// <summary>
    /// Rebuilds stage 7001. obj7Switch needs at least two entries.
    /// </summary>
    public void load7001()
    {
        arHelp.SetActive(true);
        arPause.SetActive(true);

        setPlase(arHelp.transform, StoryUIscr.instance.bHelp.transform.GetChild(0));
        setPlase(arPause.transform, StoryUIscr.instance.bPause.transform.GetChild(0));

        StoryUIscr.instance.switchButtons(false);
        arL.SetActive(false);
        arR.SetActive(false);
        arU.SetActive(false);

        createCam();
        CameraFollowScr.instance.setScale(12);

        warningText.SetActive(true);

        warningText.GetComponent<LocTextScr>().setText("pretext0_7_8");
        anim2.SetActive(true);
        level1text.getTM().text = ":)";

        acselS();
        obj7Switch[1].SetActive(false);

        // zamena must run after createCam, because createCam switches ram2 back on and zamena
        // hides it again.
        zamena();


    }

   


    /// <summary>
    /// Rebuilds stage 8. The frame is measured from Camera.main at the moment createCam runs, and
    /// zamena then swaps the right piece.
    /// </summary>
    public void load8()
    {
        CameraFollowScr.instance.setScale(10);

        arHelp.SetActive(true);
        arPause.SetActive(true);

        setPlase(arHelp.transform, StoryUIscr.instance.bHelp.transform.GetChild(0));
        setPlase(arPause.transform, StoryUIscr.instance.bPause.transform.GetChild(0));

        StoryUIscr.instance.switchButtons(false);
        arL.SetActive(false);
        arR.SetActive(false);
        arU.SetActive(false);

        warningText.SetActive(true);


        acselS();

        createCam();
        zamena();
        CameraFollowScr.instance.setScale(12);

        obj7Switch[1].SetActive(false);

        text8();

    }
    /// <summary>
    /// Replaces ram2 with ramka3. The two children of ramka3 sit at plus and minus half of the x
    /// scale of ram2, with y scales of that length divided by 3 and by 2.2. Example: length 11
    /// gives positions ±5.5 and scales of about 3.67 and 5. ram2 must be sized by createCam first.
    /// </summary>
    private void zamena()
    {
        ramka3.SetActive(true);

        Vector3 v = Vector3.zero;
        v.y = ram2.transform.localScale.x / 2;

        ramka3.transform.GetChild(0).localPosition = v;
        ramka3.transform.GetChild(0).localScale = new Vector3(1, ram2.transform.localScale.x / 3, 1);

        v.y *= -1;

        ramka3.transform.GetChild(1).localPosition = v;
        ramka3.transform.GetChild(1).localScale = new Vector3(1, ram2.transform.localScale.x / 2.2f, 1);

        ram2.SetActive(false);
    }

    /// <summary>
    /// Starts stage 9 by moving the hero to (-18, 18), saving 9 and showing its text.
    /// </summary>
    public void stage9()
    {
        HeroScr.instance.setPlace(-18, 18);

        StoryScr.instance.save(9);

        text9();
    }


    public void load9()
    {
        CameraFollowScr.instance.setScale(10);

        setPlase(arHelp.transform, StoryUIscr.instance.bHelp.transform.GetChild(0));
        setPlase(arPause.transform, StoryUIscr.instance.bPause.transform.GetChild(0));

        createCam();
        zamena();
        CameraFollowScr.instance.setScale(12);

        warningText.SetActive(true);
        text9();
        StoryUIscr.instance.switchButtons(false);
        arL.SetActive(false);
        arR.SetActive(false);
        arU.SetActive(false);


        acselS();



        arHelp.SetActive(true);
        arPause.SetActive(true);

        obj7Switch[1].SetActive(false);
    }

    /// <summary>
    /// Rebuilds stage 10 without a frame. The help arrow is only resized, not laid over its button,
    /// and is parked spinning at (-28, 23).
    /// </summary>
    public void load10()
    {
        CameraFollowScr.instance.setScale(10);

        CameraFollowScr.instance.setScale(12);

        StoryUIscr.instance.switchButtons(false);
        arL.SetActive(false);
        arR.SetActive(false);
        arU.SetActive(false);


        acselS();

        setScale(arHelp.transform, StoryUIscr.instance.bHelp.transform.GetChild(0));

        arHelp.SetActive(true);

        arHelp.transform.position = new Vector3(-28, 23);
        arHelp.GetComponent<MovingScr>().turnTo(-1000f, 0.05f);

        obj7Switch[1].SetActive(false);
    }

    /// <summary>
    /// Called from Update once the camera settles at y 21 after stage 9.
    /// </summary>
    public void preload11()
    {
        arHelp.SetActive(true);
    }
    /// <summary>
    /// Rebuilds stage 11 with all four frame pieces hidden. ramka3 is left as it is.
    /// </summary>
    public void load11()
    {
        CameraFollowScr.instance.setScale(12);

        StoryUIscr.instance.switchButtons(false);
        arL.SetActive(false);
        arR.SetActive(false);
        arU.SetActive(false);


        arHelp.SetActive(true);

        arHelp.transform.position = new Vector3(-28, 23);
        arHelp.GetComponent<MovingScr>().turnTo(-1000f, 0.05f);

        acselS();

        ram1.SetActive(false);
        ram2.SetActive(false);
        ram3.SetActive(false);
        ram4.SetActive(false);
    }
    /// <summary>
    /// Puts the four frame objects just outside the camera edges, offset by 0.1. With flagc set,
    /// the top and bottom are pulled 1 unit inward. The side pieces are made 0.5% longer than
    /// frameHeight.
    /// </summary>
    public void createCam(bool flagc = false)
    { 

        float frameHeight = 0;
        ram1.SetActive(true);
        ram2.SetActive(true);
        ram3.SetActive(true);
        ram4.SetActive(true);
        // Top middle of the screen in world units. Later calls use the bottom middle, the left
        // middle and the right middle.
        Vector3 vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height, 0));
        vec.z = 0;
        vec.y += 0.1f;
        if (flagc)
        {
            vec.y--;
        }
        ram1.transform.position = vec;
        frameHeight = vec.y;
        vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, 0, 0));
        vec.z = 0;
        vec.y -= 0.1f;
        if (flagc)
        {
            vec.y++;
        }
        ram4.transform.position = vec;
        // frameHeight is top y minus bottom y. Example: a camera half-height of 6 gives 6.1 -
        // (-6.1) = 12.2. With flagc it gives 5.1 - (-5.1) = 10.2, and then 9.2 after the extra -1
        // below.
        frameHeight -= vec.y;
        vec = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height / 2, 0));
        vec.z = 0;
        vec.x -= 0.1f;
        ram3.transform.position = vec;
        if (flagc)
        {
            frameHeight -= 1;
        }
        ram3.transform.localScale = new Vector3(frameHeight * 1.005f, 0.15f, 1);
        vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height / 2, 0));
        vec.z = 0;
        vec.x += 0.1f;
        ram2.transform.position = vec;
        ram2.transform.localScale = new Vector3(frameHeight * 1.005f, 0.15f, 1);
        // The piece positions were taken before this scale change.
        CameraFollowScr.instance.changeScale(12);
    }

    /// <summary>
    /// Moves tr1 to the world point under UI element tr2, treating the position of tr2 as screen
    /// pixels, and scales tr1 from the width of tr2. Example: width 192 with CameraScr.nw 10 gives
    /// 192 / (1920 / 20) = 2.
    /// </summary>
    public void setPlase(Transform tr1, Transform tr2)
    {
        vec = Camera.main.ScreenToWorldPoint(tr2.position);

        vec.z = 0;

        float w = 0;


        w = tr2.GetComponent<RectTransform>().sizeDelta.x / (1920f / ( CameraScr.nw * 2f ) );


        

        tr1.localScale = new Vector3(w, w, 1);

        tr1.position = vec;

    }

    /// <summary>
    /// Same scale rule as setPlase, without moving tr1.
    /// </summary>
    public void setScale(Transform tr1, Transform tr2)
    {

        float w = 0;

        w = tr2.GetComponent<RectTransform>().sizeDelta.x / (1920f / (CameraScr.nw * 2f));




        tr1.localScale = new Vector3(w, w, 1);
    }

    /// <summary>
    /// Counts frame pieces that are reported as broken. A "right" break before any "up" break shows
    /// text0_24 after 3 s. The third call and every later call save stage 7 and start pretext7.
    /// </summary>
    public void brokenOne(string gon)
    {
        if (gon == "up")
        {
            upBroken = true;
        }
        if (!upBroken)
        {
            if (gon == "right")
            {
                Invoke("text0_24", 3);
            }
        }

        ++brokes;

        if (brokes >= 3)
        {
            StoryScr.instance.save(7);
            pretext7();
        }
    }

    public void text0_24()
    {
        warningText.GetComponent<LocTextScr>().setText("text0_24");
    }

    public void warning()
    {
        warningText.GetComponent<LocTextScr>().setText("warn1");
    }

    public void pretext7()
    {
        // The text sequence for stage 7: the same line is shown three times, larger and louder
        // each time, with a blank between. Then text7 plays, followed by four more lines offset by
        // textDelay seconds.
        SoundBarScr.instance.play(2,0.5f);
        warningText.GetComponent<LocTextScr>().setText("pretext0_7");
        Invoke("pretext7_clear", 2);

        Invoke("pretext7_1", 2.5f);
        Invoke("pretext7_clear", 4.5f);

        Invoke("pretext7_2", 5);
        Invoke("pretext7_clear", 7);

        Invoke("text7", 8);


        // With textDelay 3, the lines come at 13, 17, 20 and 23 s in the order 0_7_1, 0_7_4,
        // 0_7_2, 0_7_3.
        Invoke("pretext0_7_1", 10 + textDelay);

        Invoke("pretext0_7_4", 14 + textDelay);

        Invoke("pretext0_7_2", 17 + textDelay);

        Invoke("pretext0_7_3", 20 + textDelay);


    }
    /// <summary>
    /// Resets the font to 35 and shows a single space between the growing repeats.
    /// </summary>
    public void pretext7_clear()
    {
        warningText.GetComponent<LocTextScr>().getTM().fontSize = 35;
        warningText.GetComponent<LocTextScr>().getTM().text = " ";
    }
    public void pretext7_1()
    {
        warningText.GetComponent<LocTextScr>().getTM().fontSize = 60;
        warningText.GetComponent<LocTextScr>().setText("pretext0_7");
        SoundBarScr.instance.play(2, 0.75f);
    }
    public void pretext7_2()
    {
        warningText.GetComponent<LocTextScr>().getTM().fontSize = 100;
        warningText.GetComponent<LocTextScr>().setText("pretext0_7");
        SoundBarScr.instance.play(2, 1f);
    }
    /// <summary>
    /// Adds a camera shake and the uiFindAcs UI animation to this line.
    /// </summary>
    public void pretext0_7_1()
    {
        CameraFollowScr.instance.startShake(4.1f, (0),0.1f,5);
        
        uiAnim.Play("uiFindAcs");
        warningText.GetComponent<LocTextScr>().setText("pretext0_7_1");
        SoundBarScr.instance.play(3);
    }
    public void pretext0_7_2()
    {
        warningText.GetComponent<LocTextScr>().setText("pretext0_7_2");
        SoundBarScr.instance.play(3);
    }
    public void pretext0_7_3()
    {
        warningText.GetComponent<LocTextScr>().setText("pretext0_7_3");
        SoundBarScr.instance.play(3);
    }
    public void pretext0_7_4()
    {
        warningText.GetComponent<LocTextScr>().setText("pretext0_7_4");
        SoundBarScr.instance.play(3);
    }

    public void text7()
    {
        warningText.GetComponent<LocTextScr>().setText("text0_7");
        SoundBarScr.instance.play(3);
    }

    public void text8()
    {
        warningText.GetComponent<LocTextScr>().setText("text0_8");
        SoundBarScr.instance.play(3);
    }

    public void text9()
    {
        warningText.GetComponent<LocTextScr>().setText("text0_9");
        SoundBarScr.instance.play(3);
    }

    public void dest1()
    {
    }
    public void dest2()
    {
    }

    public void acselS()
    {
        acsel.SetActive(true);
        textAcsEn.SetActive(true);
    }

    public void setCamSt2()
    {
        CameraFollowScr.instance.setState(2,4f);
    }

    

    /// <summary>
    /// Starts the pause animation and freezes the hero: movement is blocked, velocity is zeroed and
    /// gravity is set to 0.
    /// </summary>
    public void clkPause2()
    {
        pauseflag = 1;
        HeroScr.instance.blockMove = true;
        HeroScr.instance.getRb().velocity = new Vector2(0, 0);
        HeroScr.instance.getRb().gravityScale = 0;
    }

    /// <summary>
    /// Starts the resume animation and sets gravity to 1, whatever it was before the pause.
    /// </summary>
    public void clkResume2()
    {
        pauseflag = 2;
        HeroScr.instance.blockMove = false;
        HeroScr.instance.getRb().gravityScale = 1;
    }

    public void text10()
    {
        Invoke("text11", 3);
    }

    public void text11()
    {
    }

    /// <summary>
    /// Moves to stage 7001. It saves the stage, opens the door, sets the rope to state 1 and
    /// removes lastBlock. acselS follows at 1.8 s and giveTrue at 2 s.
    /// </summary>
    public void areyougoback()
    {
        
        warningText.GetComponent<LocTextScr>().setText("pretext0_7_7");
        warningText.GetComponent<LocTextScr>().setText("pretext0_7_8",2);

        StoryScr.instance.save(7001);

        door.SetActive(true);
        anim2.SetActive(true);

        rope.SetActive(true);

        rope.GetComponent<LikeRopeScr>().state = 1;

        Invoke("acselS", 1.8f);

        lastBlock.SetActive(false);

        level1text.getTM().text = ":)";
        Invoke("giveTrue", 2);

        SoundBarScr.instance.play(8, 1, 1.0f);

    }

    /// <summary>
    /// Closes the door and swaps the right frame piece.
    /// </summary>
    public void giveTrue()
    {
        door.SetActive(false);

        zamena();
    }
}
