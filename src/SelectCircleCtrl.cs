/*
 * Drives a keyboard and gamepad selection cursor, drawn as a sprite and kept inside a box where x
 * runs from -2 to 2 and y from -1.2 to 1.2. Its state is held in static fields, and other scripts
 * read the position and the three buttons through the static methods, which report false while the
 * cursor is inactive. On non-mobile platforms, each Update first moves and animates an active
 * cursor. It then lets mouse motion or clicks inside the box hide the cursor, or lets key and pad
 * input bring it back.
 */
using UnityEngine;

public class SelectCircleCtrl : MonoBehaviour
{
    /// <summary>
    /// Indexed by the press counter: sprite 0 when released, 2 when held up to the cap, and 1 in
    /// between.
    /// </summary>
    public Sprite[] Chr;

    /// <summary>
    /// Being static, this flag and the fields below are shared by every instance and keep their
    /// values when a new scene starts.
    /// </summary>
    public static bool cirf = false;
    /// <summary>
    /// Rises by one for each frame the confirm button is held and falls by one for each frame it is
    /// not, clamped to 0..5.
    /// </summary>
    public static int circlicka = 0;
    /// <summary>
    /// Cycles 0..15, and -1 makes the next Update start the cycle at 0.
    /// </summary>
    public static int cirflasha = -1;
    public static float cirx = 0.0f;
    public static float ciry = 0.0f;

    /// <summary>
    /// Mouse world position from the previous frame, used to tell whether the mouse has moved.
    /// </summary>
    Vector2 tp_o;
    Transform ciTR;
    SpriteRenderer ciSR;

    // Start is called before the first frame update
    void Start()
    {
        ciTR = this.transform;
        ciSR = this.GetComponent<SpriteRenderer>();

        // Only the counters are reset, so the active flag and the position carry over and the
        // cursor reappears where it was left.
        circlicka = 0;
        cirflasha = -1;
        ciTR.position = new Vector3(cirx, ciry, 0.0f);
        ciSR.sprite = Chr[0];
        ciSR.enabled = cirf;

        // Seeded so the first Update compares against the real mouse position instead of the zero
        // vector.
        tp_o = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    // Update is called once per frame
    void Update()
    {
        // On Android and iPhone the cursor is never moved, shown or hidden here, but the previous
        // mouse position below is still refreshed.
        if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
        {
            if (SelectCircleCtrl.cirf)
            {
                // Holding for five frames reaches the cap, and releasing counts back down one per
                // frame, for example from 5 to 0 in five frames.
                if (Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.Joystick1Button0))
                {
                    SelectCircleCtrl.circlicka = Mathf.Min(SelectCircleCtrl.circlicka + 1, 5);
                }
                else
                {
                    SelectCircleCtrl.circlicka = Mathf.Max(SelectCircleCtrl.circlicka - 1, 0);
                }

                switch (SelectCircleCtrl.circlicka)
                {
                    case 0:
                        ciSR.sprite = Chr[0];
                        break;
                    case 5:
                        ciSR.sprite = Chr[2];
                        break;
                    default:
                        ciSR.sprite = Chr[1];
                        break;
                }

                // Each quarter of the 16-frame cycle lasts four frames: quarter 0 is white,
                // quarter 2 is dark grey and quarters 1 and 3 are mid grey, all at 0.75 alpha.
                SelectCircleCtrl.cirflasha = (SelectCircleCtrl.cirflasha + 1) % 16;

                switch (SelectCircleCtrl.cirflasha / 4)
                {
                    case 0:
                        ciSR.color = new Color(1.0f, 1.0f, 1.0f, 0.75f);
                        break;
                    case 2:
                        ciSR.color = new Color(0.5f, 0.5f, 0.5f, 0.75f);
                        break;
                    default:
                        ciSR.color = new Color(0.75f, 0.75f, 0.75f, 0.75f);
                        break;
                }

                // Each held direction moves the cursor 0.03 units per frame and clamps at the box
                // edge, so going from the centre to x = 2 takes about 67 frames.
                if (Input.GetKey(KeyCode.DownArrow) || Input.GetAxisRaw("Y_1P") < 0.0f)
                {
                    SelectCircleCtrl.ciry = Mathf.Max(SelectCircleCtrl.ciry - 0.03f, -1.20f);
                }
                if (Input.GetKey(KeyCode.UpArrow) || Input.GetAxisRaw("Y_1P") > 0.0f)
                {
                    SelectCircleCtrl.ciry = Mathf.Min(SelectCircleCtrl.ciry + 0.03f, 1.20f);
                }
                if (Input.GetKey(KeyCode.LeftArrow) || Input.GetAxisRaw("X_1P") < 0.0f)
                {
                    SelectCircleCtrl.cirx = Mathf.Max(SelectCircleCtrl.cirx - 0.03f, -2.00f);
                }
                if (Input.GetKey(KeyCode.RightArrow) || Input.GetAxisRaw("X_1P") > 0.0f)
                {
                    SelectCircleCtrl.cirx = Mathf.Min(SelectCircleCtrl.cirx + 0.03f, 2.00f);
                }

                ciTR.position = new Vector3(SelectCircleCtrl.cirx, SelectCircleCtrl.ciry, 0.0f);
            }

            // This runs after movement, so a cursor hidden here has already moved this frame, and
            // a cursor activated below first moves on the next frame.
            if (SelectCircleCtrl.cirf)
            {
                // Hides the cursor only when no cursor key, axis or pad button is held, the mouse
                // is inside the box, and the mouse has moved more than 0.02 units on either axis
                // since last frame or a mouse button is held.
                if (!Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow) && !Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.Return) && !Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftControl) && !Input.GetKey(KeyCode.RightControl) && Input.GetAxisRaw("Y_1P") == 0.0f && Input.GetAxisRaw("X_1P") == 0.0f && !Input.GetKey(KeyCode.Joystick1Button0) && !Input.GetKey(KeyCode.Joystick1Button1) && !Input.GetKey(KeyCode.Joystick1Button2) && Camera.main.ScreenToWorldPoint(Input.mousePosition).x >= -2.0f && Camera.main.ScreenToWorldPoint(Input.mousePosition).x < 2.0f && Camera.main.ScreenToWorldPoint(Input.mousePosition).y >= -1.2f && Camera.main.ScreenToWorldPoint(Input.mousePosition).y < 1.2f && (Mathf.Abs(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - tp_o.y) > 0.02f || Mathf.Abs(Camera.main.ScreenToWorldPoint(Input.mousePosition).x - tp_o.x) > 0.02f || Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2)))
                {
                    SelectCircleCtrl.cirf = false;
                    SelectCircleCtrl.circlicka = 0;
                    SelectCircleCtrl.cirflasha = -1;
                    ciSR.enabled = cirf;
                }
            }
            else if (!(Camera.main.ScreenToWorldPoint(Input.mousePosition).x >= -2.0f && Camera.main.ScreenToWorldPoint(Input.mousePosition).x < 2.0f && Camera.main.ScreenToWorldPoint(Input.mousePosition).y >= -1.2f && Camera.main.ScreenToWorldPoint(Input.mousePosition).y < 1.2f && (Mathf.Abs(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - tp_o.y) > 0.02f || Mathf.Abs(Camera.main.ScreenToWorldPoint(Input.mousePosition).x - tp_o.x) > 0.02f || Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2))))
            {
                // Reached only while inactive and while the mouse is not moving or clicking inside
                // the box, so mouse use there blocks any key from reactivating the cursor.
                if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl) || Input.GetAxisRaw("Y_1P") != 0.0f || Input.GetAxisRaw("X_1P") != 0.0f || Input.GetKey(KeyCode.Joystick1Button0) || Input.GetKey(KeyCode.Joystick1Button1) || Input.GetKey(KeyCode.Joystick1Button2))
                {
                    SelectCircleCtrl.cirf = true;
                    ciSR.enabled = cirf;
                }
            }
        }

        tp_o = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    public static Vector3 SelectCirclePosition()
    {
        return new Vector3(SelectCircleCtrl.cirx, SelectCircleCtrl.ciry, 0.0f);
    }

    /// <summary>
    /// n = 0 means Return or pad button 0, 1 means either Shift or pad button 1, and 2 means either
    /// Control or pad button 2; any other n, or an inactive cursor, gives false.
    /// </summary>
    public static bool GetSelectCircle(int n)
    {
        if (SelectCircleCtrl.cirf)
        {
            switch (n)
            {
                case 0:
                    return (Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.Joystick1Button0));
                case 1:
                    return (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.Joystick1Button1));
                case 2:
                    return (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.Joystick1Button2));
                default:
                    return false;
            }
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Same mapping as GetSelectCircle, but true only on the frame a button goes down.
    /// </summary>
    public static bool GetSelectCircleDown(int n)
    {
        if (SelectCircleCtrl.cirf)
        {
            switch (n)
            {
                case 0:
                    return (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Joystick1Button0));
                case 1:
                    return (Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.RightShift) || Input.GetKeyDown(KeyCode.Joystick1Button1));
                case 2:
                    return (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl) || Input.GetKeyDown(KeyCode.Joystick1Button2));
                default:
                    return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Same mapping, but true only on the frame a button is released.
    /// </summary>
    public static bool GetSelectCircleUp(int n)
    {
        if (SelectCircleCtrl.cirf)
        {
            switch (n)
            {
                case 0:
                    return (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.Joystick1Button0));
                case 1:
                    return (Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.RightShift) || Input.GetKeyUp(KeyCode.Joystick1Button1));
                case 2:
                    return (Input.GetKeyUp(KeyCode.LeftControl) || Input.GetKeyUp(KeyCode.RightControl) || Input.GetKeyUp(KeyCode.Joystick1Button2));
                default:
                    return false;
            }
        }
        else
        {
            return false;
        }
    }
}
