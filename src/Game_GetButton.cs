/*
 * Each frame reads raw input for two players and eight buttons into a scratch array, then turns it
 * into held, just-pressed and just-released flags in the static btn array that other scripts can
 * read. On Android or iPhone the raw state comes from touches tested against eight collider
 * layers, and only 1P can be set. On other platforms it comes from configured keys and from
 * gamepad axes or buttons. The previous frame's held state in itsbtno is what lets a press or
 * release be reported for exactly one frame.
 */
using UnityEngine;

/// <summary>
/// ボタンのクリックを判定するためのクラスです。
/// <para></para>
/// </summary>
public class Game_GetButton : MonoBehaviour
{
    /// <summary>
    /// ボタンの入力状態。
    /// <para>[自機決定情報]</para>
    /// <para>0 -> 1P</para>
    /// <para>1 -> 2P</para>
    /// <para></para>
    /// <para>[ボタン種別]</para>
    /// <para>0 -> 現在押されているか</para>
    /// <para>1 -> 押された瞬間かどうか</para>
    /// <para>2 -> 離された瞬間かどうか</para>
    /// <para></para>
    /// <para>[ボタンの種類]</para>
    /// <para>0 -> ↑</para>
    /// <para>1 -> ↓</para>
    /// <para>2 -> ←</para>
    /// <para>3 -> →</para>
    /// <para>4 -> 撃つ</para>
    /// <para>5 -> ぼうぎょ</para>
    /// <para>6 -> めくり</para>
    /// <para>7 -> ずらし</para>
    /// </summary>
    public static bool[,,] btn = new bool[2, 3, 8];

    /// <summary>
    /// ボタンの押している判定。
    /// </summary>
    bool[,] itsbtnf = new bool[2, 8];

    /// <summary>
    /// ボタンの押していた判定。
    /// </summary>
    bool[,] itsbtno = new bool[2, 8];

    /// <summary>
    /// タッチ操作の端末で使用します。
    /// </summary>
    bool itsf;

    /// <summary>
    /// 現在のタッチ数です。
    /// </summary>
    int itc;

    /// <summary>
    /// タッチしたx座標のスクリーン座標です。
    /// </summary>
    float itx;

    /// <summary>
    /// タッチしたy座標のスクリーン座標です。
    /// </summary>
    float ity;

    /// <summary>
    /// タッチ判定とキー入力を行うLayerMask(Panel-Touch-UI)を記録します。
    /// </summary>
    public LayerMask[] ckLM;

    /// <summary>
    /// タッチした位置のワールド座標。
    /// </summary>
    private Vector2 tp;

    /// <summary>
    /// タッチした位置にあるコライダー。
    /// </summary>
    Collider2D col;

    /// <summary>
    /// キー情報を取得するためのスクリプトを参照します。
    /// </summary>
    KeyCodeSetter configKCS = new KeyCodeSetter();

    /// <summary>
    /// SE発生用。
    /// </summary>
    SoundManager soundM;

    /// <summary>
    /// ボタンを押した情報を入れます。
    /// </summary>
    void Start()
    {
        // This is decided once at start: true selects touch input for the whole lifetime, and any
        // other platform uses keys and pads.
        itsf = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;

        this.soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
    }

    /// <summary>
    /// ボタンを押した情報を記録します。
    /// </summary>
    void Update()
    {
        int i, j;

        // Touch frames first clear all raw flags, because touches only ever set flags to true;
        // without the reset a button would stay held after the finger lifts. The 2P slots are
        // cleared here but never set.
        if (itsf == true)
        {
            for (i = 0; i < 2; i++)
            {
                for (j = 0; j < 8; j++)
                {
                    itsbtnf[i, j] = false;
                }
            }

            itc = Input.touchCount;
            // With several touches, a button counts as held if any one of them lies on its layer,
            // and zero touches leaves every button released.
            for (i = 0; i < itc; i++)
            {
                itx = Input.touches[i].position.x;
                ity = Input.touches[i].position.y;
                // The screen position is converted with the main camera, with z left at 0 by the
                // two-argument Vector3.
                tp.x = Camera.main.ScreenToWorldPoint(new Vector3(itx, ity)).x;
                tp.y = Camera.main.ScreenToWorldPoint(new Vector3(itx, ity)).y;

                {
                    // OverlapPoint returns null when no collider on that layer covers the point,
                    // so ckLM must hold at least eight masks, indexed like the button kinds.
                    col = Physics2D.OverlapPoint(tp, ckLM[0]);
                    if (col != null)
                    {
                        itsbtnf[0, 0] = true;
                    }

                    col = Physics2D.OverlapPoint(tp, ckLM[1]);
                    if (col != null)
                    {
                        itsbtnf[0, 1] = true;
                    }

                    col = Physics2D.OverlapPoint(tp, ckLM[2]);
                    if (col != null)
                    {
                        itsbtnf[0, 2] = true;
                    }

                    col = Physics2D.OverlapPoint(tp, ckLM[3]);
                    if (col != null)
                    {
                        itsbtnf[0, 3] = true;
                    }

                    col = Physics2D.OverlapPoint(tp, ckLM[4]);
                    if (col != null)
                    {
                        itsbtnf[0, 4] = true;
                    }

                    col = Physics2D.OverlapPoint(tp, ckLM[5]);
                    if (col != null)
                    {
                        itsbtnf[0, 5] = true;
                    }

                    col = Physics2D.OverlapPoint(tp, ckLM[6]);
                    if (col != null)
                    {
                        itsbtnf[0, 6] = true;
                    }

                    col = Physics2D.OverlapPoint(tp, ckLM[7]);
                    if (col != null)
                    {
                        itsbtnf[0, 7] = true;
                    }
                }
            }
        }
        else
        {
            for (i = 0; i < 2; i++)
            {
                // The axis name uses integer division of padconf[i, 0]: for example 25 / 20 + 1
                // gives 2, so the axis read is Y_2P. Positive Y counts as up here, and negative Y
                // counts as down on the next line.
                itsbtnf[i, 0] = Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, 0])) || Input.GetAxisRaw("Y_" + (Title_ButtonCtrl.padconf[i, 0] / 20 + 1) + "P") > 0;
                itsbtnf[i, 1] = Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, 1])) || Input.GetAxisRaw("Y_" + (Title_ButtonCtrl.padconf[i, 0] / 20 + 1) + "P") < 0;
                // Negative X counts as left, and positive X counts as right on the next line.
                itsbtnf[i, 2] = Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, 2])) || Input.GetAxisRaw("X_" + (Title_ButtonCtrl.padconf[i, 0] / 20 + 1) + "P") < 0;
                itsbtnf[i, 3] = Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, 3])) || Input.GetAxisRaw("X_" + (Title_ButtonCtrl.padconf[i, 0] / 20 + 1) + "P") > 0;
                // Buttons 4 to 7 use keyconf columns 4 to 7 but padconf columns 0 to 3, so
                // padconf[i, 0] serves both as the pad number for the axes and as the pad button
                // for shooting.
                for (j = 0; j < 4; j++)
                {
                    itsbtnf[i, j + 4] = Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, j + 4])) || Input.GetKey(configKCS.PNumToKey(Title_ButtonCtrl.padconf[i, j]));
                }
            }
        }
        for (i = 0; i < 2; i++)
        {
            for (j = 0; j < 8; j++)
            {
                // While held, the just-pressed flag is true only when the button was not held last
                // frame: the first frame of a press gives true and the second gives false.
                if (itsbtnf[i, j] == true)
                {
                    btn[i, 0, j] = true;
                    btn[i, 1, j] = !itsbtno[i, j];
                    btn[i, 2, j] = false;
                    itsbtno[i, j] = true;
                }
                else
                {
                    // When not held, the just-released flag is true only on the first frame after
                    // a held frame, and clearing itsbtno stops it from repeating.
                    btn[i, 0, j] = false;
                    btn[i, 1, j] = false;
                    btn[i, 2, j] = itsbtno[i, j];
                    itsbtno[i, j] = false;
                }
            }
        }
    }
}
