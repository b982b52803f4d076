/*
 * Builds a static sprite cache, spawns enemy prefabs under this object, runs per-frame countdowns,
 * and finds the nearest live targets among the spawned children. Awake fills b_Chr once from every
 * sprite under Resources "Images/gchara/", grouped by slot number 0–71. ChrPreset then hands out
 * whole slots or sub-ranges of them, so Awake must have run before it is called. EnemyBorn parents
 * each new enemy to this transform; that child list is what DestroyEnemys clears and what
 * SearchTarget scans. The static breakt and myshotc are shared with other scripts; Update counts
 * breakt down and DestroyEnemys resets both.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Its direct children are the spawned enemy objects. Nothing else in this class tracks them, so
/// anything added under this transform by other code is also destroyed and searched.
/// </summary>
public class Game_EnemyBorn : MonoBehaviour
{   //敵発射までのカウント
    /// <summary>
    /// Update lowers this by one each unpaused frame and stops at zero. DestroyEnemys sets it back
    /// to zero.
    /// </summary>
    public static int breakt = 0;

    /// <summary>
    /// After Awake this holds 72 entries, and the list index is the slot number j from Awake. The
    /// 48 is only the starting capacity, so the list grows past it. Because the field is static,
    /// one filled cache is shared by every instance and is not rebuilt by later Awakes.
    /// </summary>
    public static List<Sprite[]> b_Chr = new List<Sprite[]>(48);//バレットスプライトリスト

    //自機と敵の必殺弾
    public static int[] myshotc = new int[2];

    private Game_MyCtrl myMC;//メインプレイヤースクリプト

    private SoundManager soundM;
    
    // Use this for initialization
    void Awake()
    {
        // The cache is built only while the static list is empty. Later instances and later Awakes
        // reuse it, which avoids loading and searching all sprites again.
        if (b_Chr.Count == 0)
        {
            // Every sprite under the folder is loaded into one array. Each slot below then picks
            // its sprites out of it by exact name.
            Sprite[] gcharaChr = Resources.LoadAll<Sprite>("Images/gchara/");
            
            // Each pass adds exactly one entry, including empty ones, so b_Chr[j] always matches
            // case j. Example: b_Chr[22] holds the en22 sprites and b_Chr[23] is an empty array.
            for (int j = 0; j < 72; j++)
            {
                Sprite[] enChr;

                int i;

                // Each case builds a fresh array whose element k is the sprite named prefix plus
                // "_" plus a number. Any name with no match is left as null by Array.Find.
                switch (j)
                {
                    //本
                    case 0:
                        enChr = new Sprite[10];
                        for (i = 0;i<10;i++)
                        {
                            // Array.Find runs the predicate straight away inside this call, so the
                            // lambda reads the current i. If no sprite has that name, enChr[i]
                            // stays null and no error is raised.
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en00_" + i.ToString()));
                        }
                        break;
                    //リボン
                    case 1:
                        enChr = new Sprite[6];
                        for (i = 0; i < 6; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en01_" + i.ToString()));
                        }
                        break;
                    //置物
                    case 2:
                        enChr = new Sprite[6];
                        for (i = 0; i < 6; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en02_" + i.ToString()));
                        }
                        break;
                    //PCマウス
                    case 3:
                        enChr = new Sprite[5];
                        for (i = 0; i < 5; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en03_" + i.ToString()));
                        }
                        break;
                    //模様
                    case 4:
                        enChr = new Sprite[7];
                        for (i = 0; i < 7; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en04_" + i.ToString()));
                        }
                        break;
                    //動くテープ類
                    case 5:
                        enChr = new Sprite[13];
                        for (i = 0; i < 13; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en05_" + i.ToString()));
                        }
                        break;
                    //歯
                    case 6:
                        enChr = new Sprite[8];
                        for (i = 0; i < 8; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en06_" + i.ToString()));
                        }
                        break;
                    //電池と電池矢印
                    case 7:
                        enChr = new Sprite[10];
                        for (i = 0; i < 10; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en07_" + i.ToString()));
                        }
                        break;
                    //電池切れと通常電池
                    case 8:
                        enChr = new Sprite[14];
                        for (i = 0; i < 14; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en08_" + i.ToString()));
                        }
                        break;
                    //チェック
                    case 9:
                        enChr = new Sprite[8];
                        for (i = 0; i < 8; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en09_" + i.ToString()));
                        }
                        break;
                    //CD
                    case 10:
                        enChr = new Sprite[8];
                        for (i = 0; i < 8; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en10_" + i.ToString()));
                        }
                        break;
                    //カッター
                    case 11:
                        enChr = new Sprite[20];
                        for (i = 0; i < 20; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en11_" + i.ToString()));
                        }
                        break;
                    //コンセント
                    case 12:
                        enChr = new Sprite[17];
                        for (i = 0; i < 17; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en12_" + i.ToString()));
                        }
                        break;
                    //黒丸
                    case 13:
                        enChr = new Sprite[3];
                        for (i = 0; i < 3; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en13_" + i.ToString()));
                        }
                        break;
                    //絵
                    case 14:
                        enChr = new Sprite[6];
                        for (i = 0; i < 6; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en14_" + i.ToString()));
                        }
                        break;
                    //フロッピー
                    case 15:
                        enChr = new Sprite[6];
                        for (i = 0; i < 6; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en15_" + i.ToString()));
                        }
                        break;
                    //ルーター
                    case 16:
                        enChr = new Sprite[5];
                        for (i = 0; i < 5; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en16_" + i.ToString()));
                        }
                        break;
                    //ゼンマイ
                    case 17:
                        enChr = new Sprite[12];
                        for (i = 0; i < 12; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en17_" + i.ToString()));
                        }
                        break;
                    //コーヒー
                    case 18:
                        enChr = new Sprite[4];
                        for (i = 0; i < 4; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en18_" + i.ToString()));
                        }
                        break;
                    //動くマウス
                    case 19:
                        enChr = new Sprite[11];
                        for (i = 0; i < 11; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en19_" + i.ToString()));
                        }
                        break;
                    //シャーペン
                    case 20:
                        enChr = new Sprite[2];
                        for (i = 0; i < 2; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en20_" + i.ToString()));
                        }
                        break;
                    //ペットボトル
                    case 21:
                        enChr = new Sprite[10];
                        for (i = 0; i < 10; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en21_" + i.ToString()));
                        }
                        break;
                    //スネーク(色別)
                    case 22:
                        // The 84 snake sprites hold six 12-sprite colour sets followed by two
                        // 6-sprite sets. ChrPreset cuts these apart by colour number.
                        enChr = new Sprite[84];
                        for (i = 0; i < 84; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en22_" + i.ToString()));
                        }
                        break;

                    //USB
                    case 24:
                        enChr = new Sprite[5];
                        for (i = 0; i < 5; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en24_" + i.ToString()));
                        }
                        break;
                    //コーナーキューブ
                    case 25:
                        enChr = new Sprite[10];
                        for (i = 0; i < 10; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("en25_" + i.ToString()));
                        }
                        break;

                    //アラベスクバレット
                    case 26:
                        enChr = new Sprite[23];
                        for (i = 0; i < 23; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("bo00_" + i.ToString()));
                        }
                        break;
                    //リストカンパネラバレット
                    case 27:
                        enChr = new Sprite[16];
                        for (i = 0; i < 16; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("bo01_" + i.ToString()));
                        }
                        break;
                    //フェニックスバレット
                    case 29:
                        enChr = new Sprite[4];
                        for (i = 0; i < 4; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("bo03_" + i.ToString()));
                        }
                        break;
                    //カオティックオーバードライブバレット
                    case 30:
                        enChr = new Sprite[27];
                        for (i = 0; i < 27; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("bo04_" + i.ToString()));
                        }
                        break;
                    //マーキュリフェスバレット
                    case 31:
                        enChr = new Sprite[24];
                        for (i = 0; i < 24; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("bo05_" + i.ToString()));
                        }
                        break;
                    //マーチオブザシープスバレット
                    case 32:
                        enChr = new Sprite[22];
                        for (i = 0; i < 22; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("bo06_" + i.ToString()));
                        }
                        break;
                    //ロックスパイラルバレット
                    case 33:
                        enChr = new Sprite[12];
                        for (i = 0; i < 12; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("bo07_" + i.ToString()));
                        }
                        break;
                    //ファイアウォールストライクバレット
                    case 34:
                        enChr = new Sprite[5];
                        for (i = 0; i < 5; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("bo08_" + i.ToString()));
                        }
                        break;
                    //キャバリスタシンドロームバレット
                    case 35:
                        enChr = new Sprite[13];
                        for (i = 0; i < 13; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("bo09_" + i.ToString()));
                        }
                        break;

                    //ゲージ
                    case 36:
                        // One-element slot. Callers get a one-frame array that wraps the single
                        // gauge sprite.
                        enChr = new Sprite[1] { System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef00_0")) };
                        break;
                    //当たり演出
                    case 37:
                        enChr = new Sprite[1] { System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef00_3")) };
                        break;
                    //攻撃命中演出
                    case 38:
                        enChr = new Sprite[3];
                        for (i = 0; i < 3; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef00_" + i.ToString()));
                        }
                        break;
                    //回避演出、反射演出
                    case 39:
                    // Slots 39 and 66 load the same ef01 names, but each pass creates its own
                    // array. The two list entries are therefore separate arrays that share sprite
                    // objects.
                    case 66:
                        enChr = new Sprite[6];
                        for (i = 0; i < 6; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef01_" + i.ToString()));
                        }
                        break;
                    //プレイヤー死亡演出、弾屈折、弾吸収
                    case 40:
                    case 42:
                    case 43:
                        // Slots 40, 42 and 43 each get their own one-element array, and all of
                        // them hold the ef00_4 sprite.
                        enChr = new Sprite[1] { System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef00_4")) };
                        break;
                    //LASTBURST
                    case 41:
                        enChr = new Sprite[3];
                        // Element 0 is ef00_5. The loop below fills elements 1 and 2 with ef00_8
                        // and ef00_9, skipping 6 and 7, which slot 44 uses.
                        enChr[0] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef00_5"));
                        for (i = 0; i < 2; i++)
                        {
                            enChr[i + 1] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef00_" + (i + 8).ToString()));
                        }
                        break;
                    //Acquired
                    case 44:
                        enChr = new Sprite[2];
                        for (i = 0; i < 2; i++)
                        {
                            // i + 6 maps elements 0 and 1 to ef00_6 and ef00_7.
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef00_" + (i + 6).ToString()));
                        }
                        break;
                    //Hack!
                    case 45:
                        enChr = new Sprite[3];
                        for (i = 0; i < 3; i++)
                        {
                            // i + 10 maps elements 0–2 to ef00_10, ef00_11 and ef00_12.
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef00_" + (i + 10).ToString()));
                        }
                        break;
                    //ACCESS
                    case 46:
                    case 48:
                    case 49:
                        // Slots 46, 48 and 49 each receive a separate array of ef00_13, ef00_14
                        // and ef00_15.
                        enChr = new Sprite[3];
                        for (i = 0; i < 3; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef00_" + (i + 13).ToString()));
                        }
                        break;
                    //BREAK
                    case 47:
                        enChr = new Sprite[1] { System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef00_16")) };
                        break;
                    //ERROR
                    case 50:
                        enChr = new Sprite[1] { System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef00_17")) };
                        break;
                    //START
                    case 51:
                        enChr = new Sprite[4];
                        // Elements 0–2 take ef00_19 to ef00_21. Element 3 is set after the loop to
                        // ef00_18, so the lower-numbered sprite ends up last in the array.
                        for (i = 0; i < 3; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef00_" + (i + 19).ToString()));
                        }
                        enChr[3] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef00_18"));
                        break;
                    //ウィルス表記
                    case 52:
                        enChr = new Sprite[1] { System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef00_22")) };
                        break;
                    //デリート！
                    case 53:
                        enChr = new Sprite[3];
                        for (i = 0; i < 3; i++)
                        {
                            // i + 23 maps elements 0–2 to ef00_23, ef00_24 and ef00_25.
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef00_" + (i + 23).ToString()));
                        }
                        break;
                    //ヒット
                    case 54:
                        enChr = new Sprite[4];
                        for (i = 0; i < 4; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef02_" + i.ToString()));
                        }
                        break;
                    //マカロンチャーム
                    case 55:
                        enChr = new Sprite[1] { System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef03")) };
                        break;
                    //ブロック時のエフェクト各種
                    case 57:
                        // This slot holds the whole ef00 range, 0 to 65, in name order. Its
                        // element k is the sprite named ef00_k, the same sprites that several
                        // single-purpose slots above also hold. ChrPreset num 57 picks groups out
                        // of it by these positions.
                        enChr = new Sprite[66];
                        for (i = 0; i < 66; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef00_" + i.ToString()));
                        }
                        break;

                    //空蝉バレット
                    case 63:
                        enChr = new Sprite[36];
                        for (i = 0; i < 36; i++)
                        {
                            // The bo02 sheet has 36 frames, which ChrPreset num 63 splits into six
                            // groups of six.
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("bo02_" + i.ToString()));
                        }
                        break;
                    case 68:
                        enChr = new Sprite[26];
                        for (i = 0; i < 26; i++)
                        {
                            enChr[i] = System.Array.Find(gcharaChr, sprite => sprite.name.Equals("ef04_" + i.ToString()));
                        }
                        break;
                    default:
                        // Slots with no case (23, 28, 56, 58–62, 64, 65, 67 and 69–71) get an
                        // empty array rather than nothing. This keeps later slots at their index;
                        // ChrPreset's default branch returns this empty array for them.
                        enChr = new Sprite[0];
                        break;
                }

                // The append order is the only thing tying a slot to its number, because entries
                // are never inserted by index.
                b_Chr.Add(enChr);
            }
        }
    }
    // Use this for initialization
    void Start()
    {
        // GameObject.Find returns null when no active object has this name, and GetComponent on
        // that null would throw. A scene object named "SoundManager" is therefore needed before
        // Start runs.
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
    }

    void Update()
    {
        // While the pause flag is set, none of these counters move, so every countdown here
        // freezes for the pause.
        if(!Game_WarpJudge.pausef)
        {
            // Only the first fldenc entries of the Game_StageInit arrays are visited, so those
            // arrays must be at least that long.
            for (int i = 0; i < Game_StageInit.fldenc; i++)
            {
                // An entry counts down only while its fldenf flag is false and it is still above
                // zero. It stops at 0 and never goes negative. Example: fldenrc[i] = 3 with
                // fldenf[i] false reaches 0 after three unpaused frames.
                if (!Game_StageInit.fldenf[i] && Game_StageInit.fldenrc[i] > 0)
                {
                    Game_StageInit.fldenrc[i]--;
                }
            }
            // The count is per frame, not per second, so its real duration depends on frame rate.
            if (breakt > 0)
            {
                breakt--;
            }
        }
    }

    public GameObject EnemyBorn(int id , int num ,float x ,float y ,GameObject[] parent ,float[] settei)
    {
        // Resources.Load is called on every spawn, and each call creates a new instance of the
        // Enemy prefab.
        GameObject ene = Instantiate(Resources.Load("Prefabs/Enemy") as GameObject);

        // Parenting here is what puts the enemy in the child list that DestroyEnemys and
        // SearchTarget walk. It happens before EBorn, so EBorn already runs with the enemy in the
        // hierarchy.
        ene.transform.parent = transform;

        // All spawn parameters are passed on unchanged. This class does not read id, num,
        // position, parent or settei itself.
        ene.GetComponent<Game_EnemyCtrl>().EBorn(id, num, x, y, parent, settei);

        // The caller gets the new instance, which is already initialised by EBorn.
        return ene;
    }

    //敵の子オブジェクト全削除
    public void DestroyEnemys()
    {
        // Unity's Destroy takes effect only at the end of the frame, so childCount does not shrink
        // during this loop. Counting up by index therefore reaches every child.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }

        // The shared counters are cleared together with the enemies, so a new wave starts with no
        // countdown carried over.
        breakt = 0;

        for(int i = 0;i < 2;i++)
        {
            // Both special-shot counters, index 0 and index 1, go back to zero.
            myshotc[i] = 0;
        }
    }

    //検索
    public GameObject SearchTarget(int rank,GameObject start_g)
    {
        int i;

        GameObject en = null;

        // nearob and nearlen stay sorted nearest-first as parallel arrays, holding at most three
        // candidates.
        GameObject[] nearob = new GameObject[3];
        float len = 1023;
        // 1023 is the starting distance for empty slots. Since only strictly smaller distances are
        // stored, an enemy 1023 units or more away can never be returned.
        float[] nearlen = new float[3] { 1023, 1023, 1023 };

        for (i = 0; i < transform.childCount; i++)
        {
            en = transform.GetChild(i).gameObject;

            // The start object is skipped so it is never its own target. Destroyed children that
            // still compare equal to null are skipped too.
            if (en != null && en != start_g)
            {
                // A candidate must report hit type 1 for argument 1 and must not be dying.
                if (en.GetComponent<Game_EnemyCtrl>().GetHitType(1) == 1 && !en.GetComponent<Game_EnemyCtrl>().GetDie() )
                {
                    // Numbers 37 to 40 inclusive are excluded, and every other number passes.
                    // Example: GetNum() 39 is skipped, while 36 and 41 are kept.
                    if(37 > en.GetComponent<Game_EnemyCtrl>().GetNum() || en.GetComponent<Game_EnemyCtrl>().GetNum() >= 41)
                    {
                        // This is the straight-line distance between the two GetPos points, using
                        // only x and y. Example: points (3,4) and (0,0) give 5.
                        len = Mathf.Sqrt(Mathf.Pow(en.GetComponent<Game_EnemyCtrl>().GetPos().x - start_g.GetComponent<Game_EnemyCtrl>().GetPos().x, 2) +
                                        Mathf.Pow(en.GetComponent<Game_EnemyCtrl>().GetPos().y - start_g.GetComponent<Game_EnemyCtrl>().GetPos().y, 2));
                        // Insertion into the sorted top three. A closer enemy pushes the others
                        // down one place, and the old third is dropped. Example: distances 5, 3,
                        // 8, 4 in child order end as [3, 4, 5], so rank 1 returns the enemy at 4.
                        // Because the test is strict, a tie keeps the earlier child ahead.
                        if (nearlen[0] > len)
                        {
                            nearlen[2] = nearlen[1];
                            nearob[2] = nearob[1];

                            nearlen[1] = nearlen[0];
                            nearob[1] = nearob[0];

                            nearlen[0] = len;
                            nearob[0] = en;
                        }
                        else if (nearlen[1] > len)
                        {
                            // A new second-nearest moves the old second down to third. The nearest
                            // stays where it is.
                            nearlen[2] = nearlen[1];
                            nearob[2] = nearob[1];

                            nearlen[1] = len;
                            nearob[1] = en;
                        }
                        else if (nearlen[2] > len)
                        {
                            // Only the third slot is replaced, and the previous third is
                            // discarded.
                            nearlen[2] = len;
                            nearob[2] = en;
                        }
                    }
                }
            }
        }

        //1023は何も敵が出ないことを示す
        return nearob[rank];
    }

    /// <summary>
    /// Returns the frame set for slot num, chosen by cl. Slots 22, 25, 57 and 63 return a new array
    /// cut from the cached slot. Any other num returns the cached array itself, not a copy, so
    /// writing into it changes it for every later caller. It needs Awake to have filled b_Chr
    /// first, and num must be 0–71, otherwise indexing throws.
    /// </summary>
    public Sprite[] ChrPreset(int num ,int cl)
    {
        switch (num)
        {
            //スネーク
            case 22:
                // cl 0–5 and 6–7 take 12-sprite blocks, and 8–11 take 6-sprite blocks. Paired
                // values such as 2 and 3 share one block. Example: cl 1 gives b_Chr[22][12] to
                // [23].
                switch (cl)
                {
                    //こはくの蛇
                    case 0:
                        // Each snake set ends with an extra null element, so these arrays are 13
                        // long (or 7 for cl 8–11). Any cl outside 0–11 falls through to the null
                        // return at the end.
                        return new Sprite[] { 
                                            b_Chr[num][0], b_Chr[num][1], b_Chr[num][2], b_Chr[num][3], b_Chr[num][4], b_Chr[num][5],
                                            b_Chr[num][6], b_Chr[num][7], b_Chr[num][8], b_Chr[num][9], b_Chr[num][10], b_Chr[num][11],
                                            null
                        };
                    //うみの蛇
                    case 1:
                        return new Sprite[] {
                                            b_Chr[num][12], b_Chr[num][13], b_Chr[num][14], b_Chr[num][15], b_Chr[num][16], b_Chr[num][17],
                                            b_Chr[num][18], b_Chr[num][19], b_Chr[num][20], b_Chr[num][21], b_Chr[num][22], b_Chr[num][23],
                                            null
                        };
                    //ともしびの蛇、ともしびの灰蛇
                    case 2:
                    case 3:
                        return new Sprite[] {
                                            b_Chr[num][24], b_Chr[num][25], b_Chr[num][26], b_Chr[num][27], b_Chr[num][28], b_Chr[num][29],
                                            b_Chr[num][30], b_Chr[num][31], b_Chr[num][32], b_Chr[num][33], b_Chr[num][34], b_Chr[num][35],
                                            null
                        };
                    //こだまの蛇
                    case 4:
                        return new Sprite[] {
                                            b_Chr[num][36], b_Chr[num][37], b_Chr[num][38], b_Chr[num][39], b_Chr[num][40], b_Chr[num][41],
                                            b_Chr[num][42], b_Chr[num][43], b_Chr[num][44], b_Chr[num][45], b_Chr[num][46], b_Chr[num][47],
                                            null
                        };
                    //黄泉の蛇
                    case 5:
                        return new Sprite[] {
                                            b_Chr[num][48], b_Chr[num][49], b_Chr[num][50], b_Chr[num][51], b_Chr[num][52], b_Chr[num][53],
                                            b_Chr[num][54], b_Chr[num][55], b_Chr[num][56], b_Chr[num][57], b_Chr[num][58], b_Chr[num][59],
                                            null
                        };
                    //カナブン、カナブン怒り
                    case 6:
                    case 7:
                        return new Sprite[] {
                                            b_Chr[num][60], b_Chr[num][61], b_Chr[num][62], b_Chr[num][63], b_Chr[num][64], b_Chr[num][65],
                                            b_Chr[num][66], b_Chr[num][67], b_Chr[num][68], b_Chr[num][69], b_Chr[num][70], b_Chr[num][71],
                                            null
                        };
                    //スカラベ、スカラベ怒り
                    case 8:
                    case 9:
                        return new Sprite[] {
                                            b_Chr[num][72], b_Chr[num][73], b_Chr[num][74], b_Chr[num][75], b_Chr[num][76], b_Chr[num][77],
                                            null
                        };
                    //セミ、セミ怒り
                    case 10:
                    case 11:
                        return new Sprite[] {
                                            b_Chr[num][78], b_Chr[num][79], b_Chr[num][80], b_Chr[num][81], b_Chr[num][82], b_Chr[num][83],
                                            null
                        };
                }
                // An unmatched cl breaks out of the outer switch and returns null, not the full
                // slot.
                break;

            //コーナーキューブ
            case 25:
                // Two five-frame halves of the 10 cube sprites: cl 0 gets 0–4 and cl 1 gets 5–9.
                // Any other cl gives null.
                switch (cl)
                {
                    //通常
                    case 0:
                        return new Sprite[]
                        {
                            b_Chr[num][0], b_Chr[num][1], b_Chr[num][2], b_Chr[num][3], b_Chr[num][4],
                        };

                    //首飾り
                    case 1:
                        return new Sprite[]
                        {
                            b_Chr[num][5], b_Chr[num][6], b_Chr[num][7], b_Chr[num][8], b_Chr[num][9],
                        };
                }
                break;

            //ゴールドドット
            //57
            case 57:
                // Each cl picks positions from the 66-entry ef00 slot. Position k is the sprite
                // ef00_k, so the groups come out in the order written, not always ascending.
                switch (cl)
                {
                    //金丸の中に斜め十字、緑エフェクト
                    case 0:
                        // The first three frames are followed by the last two entries of the slot,
                        // 64 and 65.
                        return new Sprite[]
                        {
                            b_Chr[num][0], b_Chr[num][1], b_Chr[num][2], b_Chr[num][64], b_Chr[num][65]
                        };
                    //緑丸、緑丸ビームステージ
                    case 1:
                        return new Sprite[]
                        {
                            b_Chr[num][3]
                        };
                    //斜め十字
                    case 2:
                        return new Sprite[]
                        {
                            b_Chr[num][4]
                        };
                    //横線×2、縦線×2
                    case 3:
                        return new Sprite[]
                        {
                            b_Chr[num][5]
                        };
                    //緑丸配置
                    case 4:
                        return new Sprite[]
                        {
                            b_Chr[num][6], b_Chr[num][7]
                        };
                    //横線×4、縦線×4ステージ
                    case 5:
                        return new Sprite[]
                        {
                            b_Chr[num][8], b_Chr[num][9]
                        };
                    //縦ビームステージ
                    case 6:
                        return new Sprite[]
                        {
                            b_Chr[num][10], b_Chr[num][11], b_Chr[num][12]
                        };
                    //横ビームステージ
                    case 7:
                        return new Sprite[]
                        {
                            b_Chr[num][13], b_Chr[num][14], b_Chr[num][15]
                        };
                    //緑丸ビームステージ用
                    case 8:
                        return new Sprite[]
                        {
                            b_Chr[num][16]
                        };
                    //エフェクト
                    case 9:
                        return new Sprite[]
                        {
                            b_Chr[num][17]
                        };
                    //縦グラデーション
                    case 10:
                        // Index 18 is placed last, after 19–21, so this four-frame set does not
                        // run in name order.
                        return new Sprite[]
                        {
                            b_Chr[num][19], b_Chr[num][20], b_Chr[num][21], b_Chr[num][18]
                        };
                    //緑ビーム発射体
                    case 11:
                        return new Sprite[]
                        {
                            b_Chr[num][22]
                        };
                    //横グラデーション
                    case 12:
                        return new Sprite[]
                        {
                            b_Chr[num][23], b_Chr[num][24], b_Chr[num][25]
                        };
                    //全体射撃発射体
                    case 13:
                        return new Sprite[]
                        {
                            b_Chr[num][26]
                        };
                    //右下グラデーション
                    case 14:
                        return new Sprite[]
                        {
                            b_Chr[num][27], b_Chr[num][28], b_Chr[num][29]
                        };
                    //画面右部分射撃発射体
                    case 15:
                        return new Sprite[]
                        {
                            b_Chr[num][30]
                        };
                    //左グラデーション
                    case 16:
                        return new Sprite[]
                        {
                            b_Chr[num][31], b_Chr[num][32], b_Chr[num][33]
                        };
                    //画面左部分射撃発射体
                    case 17:
                        return new Sprite[]
                        {
                            b_Chr[num][34], b_Chr[num][35]
                        };
                    //左下からグラデーション
                    case 18:
                        return new Sprite[]
                        {
                            b_Chr[num][36], b_Chr[num][37], b_Chr[num][38]
                        };
                    //右下からグラデーション
                    case 19:
                        return new Sprite[]
                        {
                            b_Chr[num][39], b_Chr[num][40], b_Chr[num][41]
                        };
                    //キューブ発射体
                    case 20:
                        return new Sprite[]
                        {
                            b_Chr[num][42]
                        };
                    //上からグラデーション
                    case 21:
                        return new Sprite[]
                        {
                            b_Chr[num][43], b_Chr[num][44], b_Chr[num][45]
                        };
                    //下からグラデーション
                    case 22:
                        return new Sprite[]
                        {
                            b_Chr[num][46], b_Chr[num][47], b_Chr[num][48], b_Chr[num][49]
                        };
                    //上十字グラデーション
                    case 23:
                        return new Sprite[]
                        {
                            b_Chr[num][50], b_Chr[num][51], b_Chr[num][52]
                        };
                    //下十字発射体
                    case 24:
                        return new Sprite[]
                        {
                            b_Chr[num][53]
                        };
                    //上ビーム発射体
                    case 25:
                        return new Sprite[]
                        {
                            b_Chr[num][54], b_Chr[num][55]
                        };
                    //下十字グラデーション
                    case 26:
                        return new Sprite[]
                        {
                            b_Chr[num][56], b_Chr[num][57], b_Chr[num][58]
                        };
                    //下ビーム発射体
                    case 27:
                        return new Sprite[]
                        {
                            b_Chr[num][59], b_Chr[num][60]
                        };
                    //下瞬間射撃発射体
                    case 28:
                        return new Sprite[]
                        {
                            b_Chr[num][61], b_Chr[num][62], b_Chr[num][63]
                        };
                }
                break;

            //エンプティCD
            //63
            case 63:
                // Six consecutive six-frame blocks cover all 36 bo02 frames: cl n takes 6n to
                // 6n+5. Any other cl gives null.
                switch (cl)
                {
                    //赤グラデーション×２（左から右へグラデーションして終了）
                    case 0:
                        return new Sprite[]
                        {
                            b_Chr[num][0], b_Chr[num][1], b_Chr[num][2], b_Chr[num][3], b_Chr[num][4], b_Chr[num][5],
                        };
                    //赤グラデーション×２（右から左へグラデーションして終了）
                    case 1:
                        return new Sprite[]
                        {
                             b_Chr[num][6], b_Chr[num][7], b_Chr[num][8], b_Chr[num][9], b_Chr[num][10], b_Chr[num][11],
                        };
                    //青ループ８×２
                    case 2:
                        return new Sprite[]
                        {
                             b_Chr[num][12], b_Chr[num][13], b_Chr[num][14], b_Chr[num][15], b_Chr[num][16], b_Chr[num][17],
                        };
                    //青グラデ３ｘ２
                    case 3:
                        return new Sprite[]
                        {
                             b_Chr[num][18], b_Chr[num][19], b_Chr[num][20], b_Chr[num][21], b_Chr[num][22], b_Chr[num][23],
                        };
                    //青ループ６ｘ２
                    case 4:
                        return new Sprite[]
                        {
                            b_Chr[num][24], b_Chr[num][25], b_Chr[num][26], b_Chr[num][27], b_Chr[num][28], b_Chr[num][29],
                        };
                    //青ループ６ｘ２、グラ３ｘ２分
                    case 5:
                        return new Sprite[]
                        {
                            b_Chr[num][30], b_Chr[num][31], b_Chr[num][32], b_Chr[num][33], b_Chr[num][34], b_Chr[num][35]
                        };
                }
                break;

            default:
                // Every slot not handled above, including empty ones, is returned as the shared
                // cached array.
                return b_Chr[num];
        }

        // Reached only when num is 22, 25, 57 or 63 and cl matched none of its cases.
        return null;
    }
}
