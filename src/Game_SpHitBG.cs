/*
 * Resolves one frame of movement of a body box against the tile hit map in Game_StageInit.fldhit.
 * SpHitBG moves horizontally first by probing the leading side points, then applies the
 * auto-scroll screen edges for a player, then moves vertically by probing the feet or the head,
 * and writes the new position and adjusted speeds into the ret_ fields. For a player it also
 * updates jump, ladder, conveyor and fall state on the owning Game_MyCtrl. The probe arrays are
 * indexed feet 0-1, head 2-3, left 4-5, right 6-7 and centre 8. SmashBlock separately scans the
 * cells under an attack box.
 */
using UnityEngine;

/// <summary>
/// 背景（タイル）との当たり判定を行うクラスです。自機・敵それぞれが一つずつ持ち、結果は ret_* に入ります。
/// <para>fldhit の値: 0 通過、1 すり抜け床、2 はしご、3 はしごの上（すり抜け床）、4 左コンベア、5 右コンベア、14 壁。</para>
/// </summary>
public class Game_SpHitBG
{
    public const int HIT_FLOOR = 1, HIT_LADDER = 2, HIT_LADDERTOP = 3, HIT_CONVL = 4, HIT_CONVR = 5, HIT_WALL = 14;

    public float ret_x, ret_y, ret_cvx, ret_cvy;
    public GameObject ret_lift;
    public bool ret_bv;
    public bool ret_smashf;

    /// <summary>
    /// [0]... 床に接した。 [1]... 天井に接した。
    /// </summary>
    public bool[] ret_vhrec = new bool[2];

    /// <summary>
    /// この判定を持つ自機（敵では null）。
    /// </summary>
    Game_MyCtrl me;

    /// <summary>
    /// 壁に当たると消える弾の番号。
    /// </summary>
    static readonly int[] shots = { 36, 38, 43, 47, 50, 52, 57, 58, 60, 64, 65 };

    /// <summary>
    /// フィールド座標の当たり判定の値。左端より外は壁、上下と右端より外は通過。
    /// </summary>
    public static int GetHit(float x, float y)
    {
        // FloorToInt keeps negative coordinates on the correct side: x = -1 gives column -1 and so
        // counts as wall, where a plain cast would give column 0.
        int c = Mathf.FloorToInt(x / 16f), r = Mathf.FloorToInt(y / 16f);
        if (c < 0) return HIT_WALL;
        if (c >= Game_StageInit.fldw || r < 0 || r >= Game_StageInit.fldh) return 0;
        return Game_StageInit.fldhit[r * Game_StageInit.fldw + c];
    }

    static bool Solid(int t)
    {
        return t == HIT_WALL || t == HIT_CONVL || t == HIT_CONVR;
    }

    public void SpHitBG(int n, float x, float y, float vx, float vy, float cvx, float cvy, GameObject lift, bool bv, float px, float py, float w, float h, float[] bghx, float[] bghy)
    {
        int i, t;
        bool wallf = false;
        int wallh = 0;
        // A negative n marks a player. -1 looks up player one and any other negative value looks
        // up player two; the lookup runs once and is cached in me.
        if (n < 0 && me == null) me = GameObject.Find(n == -1 ? "My_1P(Clone)" : "My_2P(Clone)").GetComponent<Game_MyCtrl>();
        // Jump state 2 is treated as climbing, and one-way floors are ignored while it holds.
        bool ladf = me != null && me.GetJump() == 2;

        ret_cvx = cvx;
        ret_cvy = cvy;
        ret_lift = lift;
        ret_bv = bv;
        ret_vhrec[0] = false;
        ret_vhrec[1] = false;

        // 横の移動
        float nx = x + vx;
        if (vx != 0)
        {
            for (i = (vx > 0 ? 6 : 4); i < (vx > 0 ? 8 : 6); i++)
            {
                if (Solid(GetHit(nx + bghx[i], y + bghy[i])))
                {
                    // Snaps to the tile edge. Moving right into the tile at column 3 (tx = 48)
                    // with probe offset 7 limits nx to 48 - 7 - 1 = 40, so the probe ends on pixel
                    // 47.
                    float tx = Mathf.Floor((nx + bghx[i]) / 16f) * 16f;
                    nx = vx > 0 ? Mathf.Min(nx, tx - bghx[i] - 1) : Mathf.Max(nx, tx + 16 - bghx[i]);
                    wallf = true;
                    wallh = vx > 0 ? 1 : -1;
                }
            }
        }

        // 横に自動スクロールする面では画面の後ろの端が自機を押し、壁との間に挟まれるとミス
        // 前の端は画面がフィールドの端に着くまで壁になる
        if (me != null && Game_StageInit.autoscr % 2 == 1)
        {
            // An odd autoscr means auto-scroll. autoscr % 4 == 1 scrolls right (d = 1), and a
            // remainder of 3 scrolls left.
            int d = Game_StageInit.autoscr % 4 == 1 ? 1 : -1;
            // With scrx 100 and a 16-wide box at px 0, the box fits for x from 108 to 492.
            float left = Game_FieldScrl.scrx - (px - w / 2), right = Game_FieldScrl.scrx + 400 - (px + w / 2);  //体の箱が画面に収まる x の範囲
            float front = d > 0 ? right : left;
            // The front edge holds only while the screen can still scroll further. Once scrx
            // reaches the field end, the player may pass it.
            if ((d > 0 ? Game_FieldScrl.scrx < Game_StageInit.fldw * 16 - 400 : Game_FieldScrl.scrx > 0) && (nx - front) * d > 0)
            {
                nx = front;
                wallf = true;
                wallh = d;
            }
            float back = d > 0 ? left : right;
            if ((nx - back) * d < 0)
            {
                nx = back;
                i = d > 0 ? 6 : 4;
                // After the back edge pushes the body forward, a solid tile at either side probe
                // facing the scroll direction means the player is crushed. ret_cvx is then zeroed,
                // the same as for a fall.
                if ((Solid(GetHit(nx + bghx[i], y + bghy[i])) || Solid(GetHit(nx + bghx[i + 1], y + bghy[i + 1]))) && me.GetDie() == 0)
                {
                    me.SetDie(2);
                    ret_cvx = 0;
                }
            }
        }

        // 縦の移動
        float ny = y + vy;
        if (vy <= 0)
        {
            for (i = 0; i < 2; i++)
            {
                // The probe looks one pixel below the feet, so a body standing exactly on a tile
                // top still finds that tile.
                t = GetHit(nx + bghx[i], ny + bghy[i] - 1);
                // top is the upper edge of the probed tile: when ny + bghy is 31, the probe checks
                // pixel 30 in row 1, so top = 32.
                float top = (Mathf.Floor((ny + bghy[i] - 1) / 16f) + 1) * 16f;
                // One-way floors and ladder tops catch a body only if its feet were at or above
                // the tile top before this move, and only when it is not climbing.
                if (Solid(t) || ((t == HIT_FLOOR || t == HIT_LADDERTOP) && !ladf && y + bghy[i] >= top))
                {
                    ny = Mathf.Max(ny, top - bghy[i]);
                    ret_vhrec[0] = true;
                }
            }
            if (ret_vhrec[0] && ret_cvy < 0) ret_cvy = 0;
        }
        else
        {
            for (i = 2; i < 4; i++)
            {
                if (Solid(GetHit(nx + bghx[i], ny + bghy[i])))
                {
                    // A head hit leaves the probe on the last pixel below the tile: a head probe
                    // reaching into row 3 (y 48) ends at 47.
                    ny = Mathf.Min(ny, Mathf.Floor((ny + bghy[i]) / 16f) * 16f - bghy[i] - 1);
                    ret_vhrec[1] = true;
                    ret_cvy = 0;
                }
            }
        }
        // Landing on a tile releases any lift the body was riding.
        if (ret_vhrec[0]) ret_lift = null;

        // 壁に当たった時
        bool shotf = n >= 0 && System.Array.IndexOf(shots, n) >= 0;
        if (shotf && (wallf || (vy != 0 && (ret_vhrec[0] || ret_vhrec[1]))))
        {
            // For shots, ret_cvx carries a code rather than a speed. Most shots report 100; kind
            // 52 reports the side it hit, with 200 for a right wall, 300 for a left wall, 400 for
            // a floor and 500 for a ceiling.
            ret_cvx = n == 52 ? (wallh == 1 ? 200 : wallh == -1 ? 300 : ret_vhrec[0] ? 400 : 500) : 100;  //弾は壁で消える
        }
        else if (n >= 100 && wallf)
        {
            ret_cvx = -cvx;  //ボスの特殊移動は跳ね返る
            ret_cvy = 5.625f;
        }
        else if (wallf)
        {
            // Players, whose n is negative, lose their horizontal speed instead of turning.
            ret_cvx = n >= 0 ? -cvx : 0;  //歩く敵は壁で向きを変える
        }

        ret_x = nx;
        ret_y = ny;

        // Everything below applies only to players, since only they set me.
        if (me == null) return;

        // 自機へ返す: 着地、はしご、コンベア、落下
        bool groundf = ret_vhrec[0] || ret_lift != null;
        if (ladf)
        {
            // Climbing ends once neither the centre point nor the centre column at foot height is
            // on a ladder tile. Standing ground then gives state 0, and no ground gives state 1.
            if ((Ladder(nx + bghx[8], ny + bghy[8]) | Ladder(nx + bghx[8], ny + bghy[0])) == 0)
            {
                me.SetJump(groundf ? 0 : 1);
            }
        }
        else if (groundf)
        {
            // A falling player in state 1 lands only when not moving up, and landing restores the
            // double jump.
            if (me.GetJump() == 1 && cvy <= 0)
            {
                me.SetJump(0);
                me.SetDoubleJump(true);
                me.SetAnit_Squat();
            }
        }
        else if (me.GetJump() == 0)
        {
            me.SetJump(1);
        }
        // Ladder bits: 1 means a ladder at the centre, 2 means a ladder at foot height, and 4
        // means a ladder top just under the feet.
        int lad = Ladder(nx + bghx[8], ny + bghy[8]) | (Ladder(nx + bghx[8], ny + bghy[0]) << 1);
        if (GetHit(nx + bghx[8], ny + bghy[0] - 1) == HIT_LADDERTOP) lad |= 0x04;
        me.SetLadder(lad);
        if (ret_vhrec[0])
        {
            for (i = 0; i < 2; i++)
            {
                t = GetHit(nx + bghx[i], ny + bghy[i] - 1);
                if (t == HIT_CONVL) me.SetConveyor(-1);
                if (t == HIT_CONVR) me.SetConveyor(1);
            }
        }
        // The head probe being below 0 means the whole body has left the field bottom.
        if (ny + bghy[2] < 0 && me.GetDie() == 0)
        {
            me.SetDie(2);  //下に落ちた
            ret_cvx = 0;  //横の速さを止めるとミスが始まる
        }
    }

    static int Ladder(float x, float y)
    {
        int t = GetHit(x, y);
        return (t == HIT_LADDER || t == HIT_LADDERTOP) ? 1 : 0;
    }

    /// <summary>
    /// 攻撃の箱 (x+vx+ox, y+vy+oy, w, h) が壊れるブロックに当たったら壊し、ret_smashf を立てます。
    /// </summary>
    public void SmashBlock(int enn, float x, float y, float vx, float vy, float ox, float oy, float w, float h, int k = 0)
    {
        ret_smashf = false;
        float cx = x + vx + ox, cy = y + vy + oy;
        // The cell range covers every tile the box touches. A box centred at x 24 with w 16 spans
        // x 16 to 32, which is columns 1 and 2.
        for (int c = Mathf.FloorToInt((cx - w / 2) / 16f); c <= Mathf.FloorToInt((cx + w / 2) / 16f); c++)
        {
            for (int r = Mathf.FloorToInt((cy - h / 2) / 16f); r <= Mathf.FloorToInt((cy + h / 2) / 16f); r++)
            {
                if (c < 0 || r < 0 || c >= Game_StageInit.fldw || r >= Game_StageInit.fldh) continue;
                if (Game_StageInit.fld[r * Game_StageInit.fldw + c] == 152)
                {
                    // Each matching cell spawns kind 71 at the cell centre with setting 0 through
                    // EnemyParent.
                    GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>().EnemyBorn(-1, 71, c * 16 + 8, r * 16 + 8, new GameObject[2], new float[1] { 0 });
                    ret_smashf = true;
                }
            }
        }
    }
}
