/*
 * Drives the level's touch HUD by treating the y coordinate of scene objects found by name as 0/1
 * flags shared with other scripts, and shows or hides GUITextures by setting their alpha. Main
 * must run before Update, because it fills the object fields that Update reads. When winner's y is
 * 1, Update shows the win screen and saves progress. Otherwise, touches start or stop the run,
 * toggle the gravity flag and open the pause menu, and pase chooses whether the pause overlay is
 * drawn.
 */
using UnityEngine;

[System.Serializable]
public class GUI : MonoBehaviour
{
    public GUITexture start;
    public GUITexture grav;
    /// <summary>
    /// Gravity choice of 0 or 1, toggled by the grav button; Update copies it into Gravi's y every
    /// frame, and Gravity reads that value.
    /// </summary>
    private int grav_y;
    public GUITexture win;
    public GUITexture menu;
    public GUITexture stop;
    /// <summary>
    /// st_b's y is 1 while the hero runs and 0 while stopped; MoveHero reads it and sets it back to
    /// 0 on a fall.
    /// </summary>
    private GameObject st_b;
    private GameObject winner;
    private GameObject Gravi;
    private GameObject tap;
    private GameObject tap2;
    private GameObject heros;
    private GameObject trig;
    /// <summary>
    /// 1 while the pause menu is open; the menu button sets it, and resume or restart clears it.
    /// </summary>
    private int pase;
    public GUITexture resume;
    public GUITexture restart;
    public GUITexture main_menu;
    public GUITexture next_level;
    public GUITexture _exit;
    public GUITexture black_pixel;
    public virtual void Start()
    {
        // Square of side Screen.height centred on the texture's position; for example, a height of
        // 720 gives an inset from -360 to 360 on both axes.
        win.guiTexture.pixelInset = new Rect(Screen.height / -2, Screen.height / -2, Screen.height, Screen.height);
        var _c = win.color;
        _c.a = 0;
        win.color = _c;
    }

    public virtual void Update()
    {
        // Publishes grav_y to Gravi's y and shows the button at alpha 0.25 for choice 0 and 0.4
        // for choice 1.
        if (grav_y == 0)
        {
            var _c = grav.color;
            _c.a = 0.25f;
            grav.color = _c;
            var _g_pos = Gravi.transform.position;
            _g_pos.y = 0;
            Gravi.transform.position = _g_pos;
        }
        else
        {
            var _c = grav.color;
            _c.a = 0.4f;
            grav.color = _c;
            var _g_pos = Gravi.transform.position;
            _g_pos.y = 1;
            Gravi.transform.position = _g_pos;
        }

        // MoveHero writes 1 here when the hero reaches the exit, so an exact compare is enough.
        if (winner.transform.position.y == 1)
        {
            // Only raises the saved level index, so replaying an earlier level keeps the higher
            // value.
            if (Application.loadedLevel > PlayerPrefs.GetInt("level"))
                PlayerPrefs.SetInt("level", Application.loadedLevel);
            black_pixel.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
            var _c = black_pixel.color;
            _c.a = 0.35f;
            black_pixel.color = _c;
            _c = win.color;
            _c.a = 0.5f;
            win.color = _c;
            // Sizes come from Screen.height; at 1280x720, main_menu is 360x72 at (36,36), and
            // next_level's x is 1280-(360+36)=884, giving both a 36 px corner margin.
            main_menu.guiTexture.pixelInset = new Rect(Screen.height / 20, Screen.height / 20, Screen.height / 2, Screen.height / 10);
            _c = main_menu.color;
            _c.a = 1;
            main_menu.color = _c;
            next_level.guiTexture.pixelInset = new Rect(Screen.width - (Screen.height / 2 + Screen.height / 20), Screen.height / 20, Screen.height / 2, Screen.height / 10);
            _c = next_level.color;
            _c.a = 1;
            next_level.color = _c;
            if (Input.touchCount == 1)
            {
                if (next_level.HitTest(Input.GetTouch(0).position))
                    Application.LoadLevel(Application.loadedLevel + 1);
                if (main_menu.HitTest(Input.GetTouch(0).position))
                    Application.LoadLevel("menu");
            }

            // Hides the play controls while the win screen is up.
            _c = stop.color;
            _c.a = 0;
            stop.color = _c;
            _c = start.color;
            _c.a = 0;
            start.color = _c;
            _c = menu.color;
            _c.a = 0;
            menu.color = _c;
            _c = grav.color;
            _c.a = 0;
            grav.color = _c;
        }
        else
        {
            var _c = win.color;
            _c.a = 0;
            win.color = _c;
            _c = next_level.color;
            _c.a = 0;
            next_level.color = _c;
            // tap works as a latch: a taken button sets it to 1, and it returns to 0 only when no
            // finger is down, so a held touch acts once.
            if (Input.touchCount > 0)
            {
                if (tap.transform.position.y == 0)
                {
                    var _t2_pos = tap2.transform.position;
                    _t2_pos.y = 1;
                    tap2.transform.position = _t2_pos;
                    // A y of 0 on st_b means stopped, so start and grav respond; a y of 1 means
                    // running, so only stop responds.
                    if (st_b.transform.position.y == 0)
                    {
                        // Start and grav are ignored while trig's y is 1, which Trigger sets while
                        // something stays inside its trigger.
                        if (start.HitTest(Input.GetTouch(0).position))
                            if (trig.transform.position.y == 0)
                            {
                                _c = start.color;
                                _c.a = 0.4f;
                                start.color = _c;
                                // Starting a run always resets the gravity choice to 0.
                                grav_y = 0;
                                var _pos = tap.transform.position;
                                _pos.y = 1;
                                tap.transform.position = _pos;
                                var _st_b_pos = st_b.transform.position;
                                _st_b_pos.y = 1;
                                st_b.transform.position = _st_b_pos;
                            }

                        if (grav.HitTest(Input.GetTouch(0).position))
                            if (trig.transform.position.y == 0)
                            {
                                grav_y = 1 - grav_y;
                                var _pos = tap.transform.position;
                                _pos.y = 1;
                                tap.transform.position = _pos;
                            }
                    }
                    else
                    {
                        if (stop.HitTest(Input.GetTouch(0).position))
                        {
                            _c = stop.color;
                            _c.a = 0.4f;
                            stop.color = _c;
                            var _pos = tap.transform.position;
                            _pos.y = 1;
                            tap.transform.position = _pos;
                            var _st_b_pos = st_b.transform.position;
                            _st_b_pos.y = 0;
                            st_b.transform.position = _st_b_pos;
                        }
                    }

                    // Opening the menu also stops the run by setting st_b's y to 0.
                    if (menu.HitTest(Input.GetTouch(0).position))
                    {
                        pase = 1;
                        var _st_b_pos = st_b.transform.position;
                        _st_b_pos.y = 0;
                        st_b.transform.position = _st_b_pos;
                    }
                }
            }
            else
            {
                // With no finger down, the latch reopens and the idle alphas are redrawn.
                var _pos = tap.transform.position;
                _pos.y = 0;
                tap.transform.position = _pos;
                var _t2_pos = tap2.transform.position;
                _t2_pos.y = 0;
                tap2.transform.position = _t2_pos;
                if (st_b.transform.position.y == 0)
                {
                    // Start is dimmed further (0.13 instead of 0.25) while trig's y is 1, since it
                    // cannot be pressed then.
                    if (trig.transform.position.y == 0)
                    {
                        _c = start.color;
                        _c.a = 0.25f;
                        start.color = _c;
                    }
                    else
                    {
                        _c = start.color;
                        _c.a = 0.13f;
                        start.color = _c;
                    }

                    _c = stop.color;
                    _c.a = 0;
                    stop.color = _c;
                }
                else
                {
                    _c = stop.color;
                    _c.a = 0.25f;
                    stop.color = _c;
                    _c = start.color;
                    _c.a = 0;
                    start.color = _c;
                }
            }

            // The pause overlay is rebuilt every frame while pase is 1, and forcing tap to 1
            // blocks the play buttons underneath it.
            if (pase == 1)
            {
                var _pos = tap.transform.position;
                _pos.y = 1;
                tap.transform.position = _pos;
                var _t2_pos = tap2.transform.position;
                _t2_pos.y = 0;
                tap2.transform.position = _t2_pos;
                black_pixel.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
                _c = black_pixel.color;
                _c.a = 0.4f;
                black_pixel.color = _c;
                // At a height of 720, resume's y is 540, main_menu's is 432, restart's is 320 and
                // exit's is about 205.7; resume is 288 wide, so x = width/2-144 centres it.
                resume.guiTexture.pixelInset = new Rect(Screen.width / 2 - Screen.height / 5, Screen.height - Screen.height / 4, Screen.height / 2.5f, Screen.height / 10);
                _c = resume.color;
                _c.a = 1;
                resume.color = _c;
                main_menu.guiTexture.pixelInset = new Rect(Screen.width / 2 - Screen.height / 4, Screen.height - Screen.height / 2.5f, Screen.height / 2, Screen.height / 10);
                _c = main_menu.color;
                _c.a = 1;
                main_menu.color = _c;
                restart.guiTexture.pixelInset = new Rect(Screen.width / 2 - Screen.height / 5, Screen.height - Screen.height / 1.8f, Screen.height / 2.5f, Screen.height / 10);
                _c = restart.color;
                _c.a = 1;
                restart.color = _c;
                _exit.guiTexture.pixelInset = new Rect(Screen.width / 2 - Screen.height / 10, Screen.height - Screen.height / 1.4f, Screen.height / 5, Screen.height / 10);
                _c = _exit.color;
                _c.a = 1;
                _exit.color = _c;
                if (Input.touchCount > 0)
                {
                    if (resume.HitTest(Input.GetTouch(0).position))
                        pase = 0;
                    if (main_menu.HitTest(Input.GetTouch(0).position))
                        Application.LoadLevel("menu");
                    if (_exit.HitTest(Input.GetTouch(0).position))
                        Application.Quit();
                    if (restart.HitTest(Input.GetTouch(0).position))
                    {
                        Application.LoadLevel(Application.loadedLevel);
                        pase = 0;
                    }
                }
            }
            else
            {
                // When not paused, the dim layer and the pause buttons are hidden.
                _c = black_pixel.color;
                _c.a = 0;
                black_pixel.color = _c;
                _c = resume.color;
                _c.a = 0;
                resume.color = _c;
                _c = main_menu.color;
                _c.a = 0;
                main_menu.color = _c;
                _c = restart.color;
                _c.a = 0;
                restart.color = _c;
                _c = _exit.color;
                _c.a = 0;
                _exit.color = _c;
            }
        }
    }

    public virtual void Main()
    {
        // Update reads these objects' y positions as flags; GameObject.Find returns null for an
        // absent name, and Update would then throw.
        st_b = GameObject.Find("Start_bool");
        winner = GameObject.Find("winner");
        Gravi = GameObject.Find("Gravi");
        tap = GameObject.Find("tap");
        tap2 = GameObject.Find("tap2");
        heros = GameObject.Find("heros");
        trig = GameObject.Find("_Triger");
        // next_level starts hidden, and Update shows it only on a win.
        var _c = next_level.color;
        _c.a = 0;
        next_level.color = _c;
    }
}
