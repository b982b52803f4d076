/*
 * Initialises a newly created enemy object from its kind number, its position and up to five
 * settings. It caches scene components by object name, copies the settings into ena, and picks the
 * sprite set, the hit categories, the collider box and nine terrain probe points. It then places
 * the object on screen relative to the current scroll. Kinds 57 and 58 shift their settings by one
 * so that the first value selects a shot type, kind 63 attaches to the room boss, and kinds 40 and
 * 44 bump a counter. The player-one, EnemyParent, BGParent_Main and SoundManager objects must
 * already exist.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour
{
    /// <summary>
    /// 57 の弾の種類ごとに En_StraightS が使う絵の数。
    /// </summary>
    static readonly int[] shotChrN = { 1, 3, 5, 1, 2, 3, 1, 3, 3, 3, 1, 3, 4, 3, 1, 2, 3 };

    /// <summary>
    /// 敵を生成した時の初期化。敵・弾・攻撃・演出の全番号がここを通ります。
    /// </summary>
    /// <param name="id">フィールドの敵番号（-1 は配置以外）</param>
    /// <param name="num">敵の種族番号</param>
    /// <param name="parent">生成親（null 可）</param>
    /// <param name="settei">設定値（null・短い配列可）</param>
    public void EBorn(int id, int num, float x, float y, GameObject[] parent, float[] settei)
    {
        int cl = 0;

        enid = id;
        enn = num;
        enx = x;
        eny = y;
        enSR = GetComponent<SpriteRenderer>();
        enBC = GetComponent<BoxCollider2D>();
        SHB = new Game_SpHitBG();
        myMC = GameObject.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>();
        enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
        mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
        bgWJ = GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        enp = parent;
        ena = new float[5];
        anit = new int[5] { -1, -1, -1, -1, -1 };
        // At most five values are copied and any missing ones stay 0, which is why a null or short
        // settei is accepted.
        for (int i = 0; settei != null && i < settei.Length && i < 5; i++) ena[i] = settei[i];
        if (num == 57 || num == 58)
        {
            // 弾の種類、角度、速さ
            anit[1] = (int)ena[0];
            cl = anit[1];
            // The first value is dropped here: settei {3, 90, 2} gives shot type 3 and ena = {90,
            // 2, 0, 0, 0}.
            for (int i = 0; i < 5; i++) ena[i] = settei != null && i + 1 < settei.Length ? settei[i + 1] : 0;
        }
        if (num == 63)  //妹は部屋のボスにつく（ボスより後に置く）
        {
            GameObject boss = Game_WarpJudge.bossob;
            // When no boss is registered, the first EnemyParent child whose kind is 26 to 35 is
            // used, and the loop stops once one is found. If none exists, enp keeps a null boss.
            for (int i = 0; i < enpEB.transform.childCount && boss == null; i++)
            {
                int bn = enpEB.transform.GetChild(i).GetComponent<Game_EnemyCtrl>().GetNum();
                if (26 <= bn && bn <= 35) boss = enpEB.transform.GetChild(i).gameObject;
            }
            enp = new GameObject[2] { boss, null };
        }
        if (num == 40 || num == 44)
        {
            // ena[0] is read as a field x in pixels, so a value of 40 counts into slot 2.
            Game_EnemyBorn.myshotc[Mathf.FloorToInt(ena[0] / 16f)]++;
        }

        // 絵
        if (num == 25 || num == 63) cl = (int)ena[0];
        // Kind 22 picks from three groups of four. Stage 5 with ena[0] = 2 gives cl = 4 * 1 + 2 =
        // 6, and any stage other than 4 or 5 uses group 2.
        if (num == 22) cl = 4 * (Game_WarpJudge.stage == 4 ? 0 : Game_WarpJudge.stage == 5 ? 1 : 2) + (int)ena[0];
        Chr = enpEB.ChrPreset(num, cl);
        // Falls back to the first kind-57 sprite set when a kind has no sprites, or when a shot
        // type has fewer sprites than the table asks for. Shot type 2, for example, needs 5.
        if (Chr == null || Chr.Length == 0 || (num == 57 && Chr.Length < (cl < shotChrN.Length ? shotChrN[cl] : 1))) Chr = enpEB.ChrPreset(57, 0);  //絵のない番号、足りない弾

        // 当たりの種類: [0] 1 自機に当たる 2 自機の攻撃 3 乗れる  [1] 0 当たらない 1 当たる 2 はじく
        enhitz = 0;
        // The branches are tested in order, so the single kinds 24 and 22 win over the ranges
        // below. Kind 62 reaches the 56-and-up branch with [1] = 1, while kind 70 stops at the
        // 69-and-up branch.
        if (num == 24) enhitt = new int[2] { 3, 0 };
        else if (num == 22) enhitt = new int[2] { 1, 0 };  //炎は攻撃を通す（倒されると絵の番号が尽きる）
        else if (36 <= num && num <= 55) enhitt = new int[2] { 2, 0 };
        else if (69 <= num) enhitt = new int[2] { 0, 0 };
        else if (num == 25 || 56 <= num) enhitt = new int[2] { 1, (num == 62 || num == 63) ? 1 : 0 };
        else enhitt = new int[2] { 1, 1 };
        enhitb = num < 22 || num == 25;

        // コライダー（フィールドのピクセル）
        px = 0; py = -2; w = 16; h = 28;
        if (num == 24) { py = 0; w = 32; h = 8; }
        else if (num == 25) { py = 0; w = 16; h = 16; }
        else if (36 <= num && num <= 55)
        {
            py = 0;
            switch (num)
            {
                case 36: case 38: case 40: case 43: case 50: case 52: w = 8; h = 8; break;
                case 37: w = 24; h = 16; break;
                case 45: case 46: case 48: case 49: case 51: w = 12; h = 12; break;
                case 47: w = 16; h = 8; break;
                case 53: w = 14; h = 14; break;
                default: w = 16; h = 16; break;
            }
        }
        else if (56 <= num) { py = 0; w = 8; h = 8; }
        enBC.offset = new Vector2(px, py);
        enBC.size = new Vector2(w, h);

        // 地形の判定点: 足元左右、頭左右、左下上、右下上、中央
        float l = px - w / 2, r = px + w / 2 - 1, b = py - h / 2, t = py + h / 2 - 1, m = Mathf.Min(2, w / 4), n = Mathf.Min(4, h / 4);
        bghx = new float[9] { l + m, r - m, l + 2 * m, r - 2 * m, l, l, r, r, px };
        bghy = new float[9] { b, b, t, t, b + n, t - n, b + n, t - n, py };
        Transform lc = transform.Find("LiftCol");
        if (lc != null)
        {
            // The lift collider becomes a one-pixel strip directly under the box bottom b, as wide
            // as the box.
            lc.localPosition = new Vector3(px, b - 1, 0);
            lc.GetComponent<BoxCollider2D>().size = new Vector2(w, 1);
        }

        transform.localScale = new Vector3(0.01f, 0.01f, 1);
        gameObject.tag = "Enemy";
        enlife = num == 13 ? 2 : num == 16 ? 24 : 1;
        ent = 0;
        // Converts field pixels to world units around a 400 by 240 view centred at (200, 120) from
        // the scroll origin. For example, enx 300 with scrx 0 gives world x 1.0.
        transform.position = new Vector3((enx - Game_FieldScrl.scrx - 200) * 0.01f, (eny - Game_FieldScrl.scry - 120) * 0.01f, 0);
    }
}
