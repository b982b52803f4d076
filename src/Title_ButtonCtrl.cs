/*
 * Title screen controller. On start it sets the prompt text for touch or desktop, loads key, pad
 * and volume settings from PlayerPrefs into static fields read by other scripts, and starts music
 * if none is playing. It then waits for Enter, joystick button 0, or a click on empty space. After
 * that it runs a 75-frame countdown that raises the four characters, swaps their sprites, starts a
 * fade-out, and loads the titlesel scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Title_ButtonCtrl : MonoBehaviour
{
    private Transform[] myTR = new Transform[4];
    /// <summary>
    /// Only the first four entries are filled.
    /// </summary>
    private SpriteRenderer[] mySR = new SpriteRenderer[8];
    /// <summary>
    /// -1 while waiting for input; set to 0 once the start sequence begins.
    /// </summary>
    private int pbn;
    /// <summary>
    /// Countdown in frames for the start sequence.
    /// </summary>
    private int pbc;
    private Vector2 tp;
    private Collider2D col;
    /// <summary>
    /// Multipliers used for volume: music at 0.25 per step, effects at 0.375 here and 0.09375 in
    /// the enemy script. The default 2 gives 0.5 and 0.75 on this screen.
    /// </summary>
    public static int bgmvol = 2;
    public static int sevol = 2;
    public Sprite[] Chr;
    private SoundManager soundM;

    public static int[,] keyconf = new int[2, 9] { { 96, 30, 62, 82, 20, 99, 101, 80, 0 }, { 51, 45, 47, 49, 46, 44, 48, 52, 0 } };
    public static int[,] padconf = new int[2, 5] { { 3, 2, 5, 8, 0 }, { 23, 22, 25, 28, 0 } };

    private void Start()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.Android)
        {
            GameObject.Find("T_Press").GetComponent<Text>().text = "画面をタップだ！";
        }
        else
        {
            GameObject.Find("T_Press").GetComponent<Text>().text = "画面をクリックだ！<size=\"11\">\nＥｎｔｅｒでもＯＫ！\n</size> ";
        }
        GameObject.Find("T_Copyright").GetComponent<Text>().text = "(C) Sample Studio 2022-" + System.DateTime.Now.Year.ToString();

        // Saved values override the defaults in the initialisers. The last column of each row is
        // never read here and keeps its initial 0.
        keyconf[0, 0] = PlayerPrefs.GetInt("KeyConfig_0_0", 96);
        keyconf[0, 1] = PlayerPrefs.GetInt("KeyConfig_0_1", 30);
        keyconf[0, 2] = PlayerPrefs.GetInt("KeyConfig_0_2", 62);
        keyconf[0, 3] = PlayerPrefs.GetInt("KeyConfig_0_3", 82);
        keyconf[0, 4] = PlayerPrefs.GetInt("KeyConfig_0_4", 20);
        keyconf[0, 5] = PlayerPrefs.GetInt("KeyConfig_0_5", 99);
        keyconf[0, 6] = PlayerPrefs.GetInt("KeyConfig_0_6", 101);
        keyconf[0, 7] = PlayerPrefs.GetInt("KeyConfig_0_7", 80);
        keyconf[1, 0] = PlayerPrefs.GetInt("KeyConfig_1_0", 51);
        keyconf[1, 1] = PlayerPrefs.GetInt("KeyConfig_1_1", 45);
        keyconf[1, 2] = PlayerPrefs.GetInt("KeyConfig_1_2", 47);
        keyconf[1, 3] = PlayerPrefs.GetInt("KeyConfig_1_3", 49);
        keyconf[1, 4] = PlayerPrefs.GetInt("KeyConfig_1_4", 46);
        keyconf[1, 5] = PlayerPrefs.GetInt("KeyConfig_1_5", 44);
        keyconf[1, 6] = PlayerPrefs.GetInt("KeyConfig_1_6", 48);
        keyconf[1, 7] = PlayerPrefs.GetInt("KeyConfig_1_7", 52);
        // Pad rows are stored under KeyConfig_2_* and KeyConfig_3_*.
        padconf[0, 0] = PlayerPrefs.GetInt("KeyConfig_2_0", 3);
        padconf[0, 1] = PlayerPrefs.GetInt("KeyConfig_2_1", 2);
        padconf[0, 2] = PlayerPrefs.GetInt("KeyConfig_2_2", 5);
        padconf[0, 3] = PlayerPrefs.GetInt("KeyConfig_2_3", 8);
        padconf[1, 0] = PlayerPrefs.GetInt("KeyConfig_3_0", 23);
        padconf[1, 1] = PlayerPrefs.GetInt("KeyConfig_3_1", 22);
        padconf[1, 2] = PlayerPrefs.GetInt("KeyConfig_3_2", 25);
        padconf[1, 3] = PlayerPrefs.GetInt("KeyConfig_3_3", 28);
        bgmvol = PlayerPrefs.GetInt("BGMVolume", 2);
        sevol = PlayerPrefs.GetInt("SEVolume", 2);
        myTR[0] = GameObject.Find("Mona").transform;
        myTR[1] = GameObject.Find("Giko").transform;
        myTR[2] = GameObject.Find("Moraler").transform;
        myTR[3] = GameObject.Find("Ci").transform;
        mySR[0] = GameObject.Find("Mona").GetComponent<SpriteRenderer>();
        mySR[1] = GameObject.Find("Giko").GetComponent<SpriteRenderer>();
        mySR[2] = GameObject.Find("Moraler").GetComponent<SpriteRenderer>();
        mySR[3] = GameObject.Find("Ci").GetComponent<SpriteRenderer>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // This check lets music that is already playing carry on instead of restarting.
        if (!soundM.bgmCheck())
        {
            soundM.bgmPlay(11, 0.25f * bgmvol);
        }

        pbn = -1;
        pbc = 75;
        FadeChange.isFadeIn = true;
    }

    private void Update()
    {
        if (pbn == -1)
        {
            if (Input.GetKeyDown(KeyCode.Return) ||
                Input.GetKeyDown(KeyCode.Joystick1Button0))
            {
                soundM.sePlay(7, 0.375f * sevol);
                soundM.sePlay(11, 0.375f * sevol);
                pbn = 0;
                return;
            }
            else if (Input.GetMouseButtonDown(0))
            {
                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // A click only starts the game when no collider is at the point, so clicks on
                // colliders such as the privacy link are left to their own scripts.
                col = Physics2D.OverlapPoint(tp);
                if (col == null)
                {
                    soundM.sePlay(7, 0.375f * sevol);
                    soundM.sePlay(11, 0.375f * sevol);
                    pbn = 0;
                    return;
                }
            }
        }
        else
        {
            // Counting from 75, the first decrement gives 74. Frames 74..46 raise each character
            // 0.08 per frame, 2.32 units in all. Sprites switch to Chr[a*2] at 74 and Chr[a*2+1]
            // at 71, so Chr needs eight sprites.
            pbc--;

            if (pbc > 45)
            {
                for (int a = 0; a < 4; a++)
                {
                    myTR[a].position = new Vector3(
                        myTR[a].position.x,
                        myTR[a].position.y + 0.08f,
                        0);
                }
                if (pbc == 74)
                {
                    for (int a = 0; a < 4; a++)
                    {
                        mySR[a].sprite = Chr[a * 2];
                    }
                }
                if (pbc == 71)
                {
                    for (int a = 0; a < 4; a++)
                    {
                        mySR[a].sprite = Chr[a * 2 + 1];
                    }
                }
            }
            else if (pbc == 45)
            {
                FadeChange.isFadeOut = true;
            }
            else if (pbc <= 0)
            {
                // SoundManager is kept alive across the scene load, with its music stopped.
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                soundM.bgmStop();
                SceneManager.LoadScene("titlesel");
            }
        }
    }
}
