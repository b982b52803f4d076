/*
 * Runs the game scene from static state that other scripts read and that outlives a scene load.
 * Start caches the gauge, face, enemy and sound objects, loads the area and requests a fade-in.
 * Update then waits for the fade to finish and handles pause, the second player joining and
 * leaving, the miss countdown and respawn, moving on at the right field edge, and ending the
 * scene. An area reload takes two frames: enemies are destroyed and warpf is set, then StartArea
 * runs on the next Update. Start treats area -1 as a fresh stage, starting at area 0 and recording
 * the chosen second player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// ゲーム全体の進行状態（レベル、ステージ、自機、残機など）を保持し、試合画面の進行（開始、ポーズ、ミス、
/// エリア移動、クリア、2P参加）とゲージの表示を行うクラスです。
/// </summary>
public class Game_WarpJudge : MonoBehaviour
{
    public static int level;  //0:イージー 1:ノーマル 2:ハード 3:オワタ
    public static int stage;  //ステージ 0..7
    public static int cstage;  //クリアしたステージ数（8で全クリア）
    public static int area = -1;  //エリア（-1はステージの始め）
    public static bool[] goalf = new bool[8];  //ハードでクリアしたステージ
    public static int filen;  //セーブファイル番号
    public static int[] mychara = new int[2] { 0, -1 };  //自機のキャラ（-1は2Pなし）
    public static int[] mylife = new int[2] { 12, 12 };
    public static int[] mylifem = new int[2] { 12, 12 };
    public static int[] myskill = new int[2];
    public static int[,] myskillm = new int[2, 4];
    public static int zanki = 7;  //残機
    public static int gamef;  //0:開始前 1:プレイ中 2:ステージクリア
    public static bool pausef;  //ポーズ中
    public static bool missf;  //ミス中
    public static int missc;  //ミスからの残り時間
    public static bool bossf;  //ボス出現中
    public static GameObject bossob;  //今のボス

    /// <summary>
    /// マップで選んだ2Pのキャラ（離脱すると mychara[1] は -1 になるため）。
    /// </summary>
    static int joinchara = -1;

    /// <summary>
    /// 顔の絵（キャラ番号）。
    /// </summary>
    public Sprite[] faceChr;

    /// <summary>
    /// ゲージの長さ（ピクセル）。
    /// </summary>
    public float guagew = 64;

    SpriteRenderer[] guageSR = new SpriteRenderer[5];  //0,1:体力 2,3:必殺 4:ボス
    SpriteRenderer[] faceSR = new SpriteRenderer[2];
    int bosslifem = 1;
    int endc;  //シーン移動までの時間
    bool warpf;  //敵を消した次のフレームでエリアを読み込む（Destroy は フレームの終わりまで待つため）
    string endscene;
    Game_MyCtrl[] myMC = new Game_MyCtrl[2];
    Game_EnemyBorn enpEB;
    SoundManager soundM;

    void Start()
    {
        string[] gn = { "Guage_Life_1P", "Guage_Life_2P", "Guage_Skill_1P", "Guage_Skill_2P", "Guage_Boss" };
        for (int i = 0; i < 5; i++) guageSR[i] = GameObject.Find(gn[i]).GetComponent<SpriteRenderer>();
        faceSR[0] = GameObject.Find("Face_1P").GetComponent<SpriteRenderer>();
        faceSR[1] = GameObject.Find("Face_2P").GetComponent<SpriteRenderer>();
        enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        gamef = 0;
        pausef = false;
        missf = false;
        missc = 0;
        endc = 0;
        if (area == -1)
        {
            area = 0;
            joinchara = mychara[1];
        }
        guageSR[4].enabled = false;
        StartArea();
        FadeChange.isFadeIn = true;
    }

    /// <summary>
    /// エリアを読み込み、自機を置いて、見えている敵を出します。
    /// </summary>
    void StartArea()
    {
        bossf = false;
        bossob = null;
        Game_StageInit.Load(stage, area);
        GetComponent<BGParent>().DrawBG();
        Game_FieldScrl.scrx = 0;
        Game_FieldScrl.scry = 0;
        Game_FieldScrl.cenx = 200;
        for (int i = 0; i < 2; i++)
        {
            // Player one is created when missing, and player two only when mychara[1] is set.
            // Existing players are kept and reset to the start point, with player two one pixel to
            // the right.
            if (myMC[i] == null && (i == 0 || mychara[1] != -1))
            {
                myMC[i] = Instantiate(Resources.Load(i == 0 ? "Prefabs/My_1P" : "Prefabs/My_2P") as GameObject).GetComponent<Game_MyCtrl>();
                myMC[i].SetID(i);
            }
            if (myMC[i] != null) myMC[i].ResetStatus(false, Game_StageInit.startx + i, Game_StageInit.starty, 1);
        }
        GetComponent<Game_FieldScrl>().BGScr(true);
        for (int i = 0; i < 2; i++)  //始まる前も自機を開始位置に置く
        {
            // This uses the same field-to-world conversion as enemies, so a player at x 200 with
            // scrx 0 sits at world x 0.
            if (myMC[i] != null) myMC[i].transform.position = new Vector3((myMC[i].GetPos().x - Game_FieldScrl.scrx - 200) * 0.01f, (myMC[i].GetPos().y - Game_FieldScrl.scry - 120) * 0.01f, 0);
        }
        // An obgm of -1 leaves the music untouched.
        if (Game_StageInit.obgm != -1) soundM.bgmPlay(Game_StageInit.obgm, 0.25f * Title_ButtonCtrl.bgmvol);
        // When there is no second player, mychara[1] is -1, so ChangeMyChr hides its face and both
        // of its gauges.
        if (myMC[1] == null) ChangeMyChr(1);  //2Pなし
        for (int i = 0; i < 4; i++) DrawGuage(i);
    }

    void Update()
    {
        // endc counts down during the fade-out, and nothing else updates meanwhile. When it
        // reaches 0, the SoundManager is kept across the load.
        if (endc > 0)
        {
            endc--;
            if (endc == 0)
            {
                soundM.bgmStop();
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                SceneManager.LoadScene(endscene);
            }
            return;
        }
        if (gamef == 0)
        {
            // Play begins once FadeChange has cleared the fade-in flag.
            if (!FadeChange.isFadeIn) gamef = 1;
            return;
        }
        if (gamef == 2)
        {
            area = -1;
            EndScene("clear");
            return;
        }

        // ポーズ
        if (Game_GetButton.btn[0, 1, 7] && !missf)
        {
            pausef = !pausef;
            soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
        }
        // While paused, Update stops here, so joining, the miss countdown and area exits all
        // freeze too.
        if (pausef) return;

        // 2Pの参加と離脱
        if (Game_GetButton.btn[1, 1, 7] && !missf)
        {
            // Joining copies player one's position and facing and refills life. Leaving is
            // requested by setting die state 3 on a living second player.
            if (myMC[1] == null && joinchara != -1)
            {
                mychara[1] = joinchara;
                mylife[1] = mylifem[1];
                myMC[1] = Instantiate(Resources.Load("Prefabs/My_2P") as GameObject).GetComponent<Game_MyCtrl>();
                myMC[1].SetID(1);
                myMC[1].ResetStatus(true, myMC[0].GetPos().x, myMC[0].GetPos().y, myMC[0].GetHoko());
                soundM.sePlay(2, 0.375f * Title_ButtonCtrl.sevol);
            }
            else if (myMC[1] != null && myMC[1].GetDie() == 0)
            {
                myMC[1].SetDie(3);
            }
        }

        // ミス
        if (missf)
        {
            missc--;
            if (missc <= 0)
            {
                // When the countdown ends with zanki at 0 the game is over. Otherwise a life is
                // spent, both players' lives refill, and the area reloads from its start.
                if (zanki <= 0)
                {
                    area = -1;
                    EndScene("over");
                    return;
                }
                zanki--;
                missf = false;
                mylife[0] = mylifem[0];
                mylife[1] = mylifem[1];
                enpEB.DestroyEnemys();
                warpf = true;
            }
            return;
        }
        if (warpf)
        {
            warpf = false;
            StartArea();
            return;
        }

        // 右端から出たら次のエリアへ
        if (myMC[0].GetPos().x >= Game_StageInit.fldw * 16)
        {
            // After the last area gamef becomes 2, and the next Update ends the scene as a clear.
            if (area + 1 < Game_StageInit.areac)
            {
                area++;
                enpEB.DestroyEnemys();
                warpf = true;
            }
            else
            {
                gamef = 2;
            }
        }
    }

    /// <summary>
    /// フェードアウトしてから scene へ移ります。
    /// </summary>
    void EndScene(string scene)
    {
        endscene = scene;
        // 45 frames is the same count as FadeChange's default fadet.
        endc = 45;
        FadeChange.isFadeOut = true;
    }

    /// <summary>
    /// ゲージを描き直します。0,1:体力 2,3:必殺 4:ボスの体力
    /// </summary>
    public void DrawGuage(int n)
    {
        float v;
        switch (n)
        {
            case 0:
            case 1:
                v = (float)mylife[n] / mylifem[n];
                break;
            case 2:
            case 3:
                // Max(1, ...) keeps a zero skill maximum from dividing by zero, and column 3 of
                // myskillm serves as the maximum.
                v = (float)myskill[n - 2] / Mathf.Max(1, myskillm[n - 2, 3]);
                break;
            default:
                // A boss with 30 life out of a bosslifem of 40 gives 0.75, which is a 48-pixel bar
                // at the default length of 64.
                v = bossob == null ? 0 : (float)bossob.GetComponent<Game_EnemyCtrl>().GetLife() / bosslifem;
                break;
        }
        // The ratio is clamped to 0..1, so values out of range draw an empty or full bar, always 4
        // pixels high.
        guageSR[n].size = new Vector2(guagew * Mathf.Max(0, Mathf.Min(v, 1)), 4);
    }

    /// <summary>
    /// ボス n（敵番号 26+n）が出た時に呼ばれます。
    /// </summary>
    public void OnBoss(int n, GameObject boss, int life)
    {
        bossf = true;
        bossob = boss;
        bosslifem = Mathf.Max(1, life);
        guageSR[4].enabled = true;
        DrawGuage(4);
    }

    /// <summary>
    /// 自機 id の顔とゲージを今のキャラにします。
    /// </summary>
    public void ChangeMyChr(int id)
    {
        bool onf = mychara[id] != -1;
        faceSR[id].enabled = onf;
        guageSR[id].enabled = onf;
        guageSR[id + 2].enabled = onf;
        if (onf) faceSR[id].sprite = faceChr[mychara[id]];
        DrawGuage(id);
        DrawGuage(id + 2);
    }
}
