/*
 * Moves the playfield view and its background layers each frame, and spawns stage enemies as their
 * tiles scroll into view. Update runs BGScr only while the game is unpaused, no miss is in
 * progress and gamef is 1; during a miss (still unpaused) only FogScr runs, so the clouds keep
 * drifting while the view stays put. BGScr shifts scrx/scry one pixel at a time, either to keep
 * the player near (cenx, ceny) or at the auto-scroll speed, and hands newly exposed entries of
 * Game_StageInit.flden to Game_EnemyBorn.EnemyBorn. The scroll and fog values are public static
 * fields, readable from other classes.
 */
using UnityEngine;

/// <summary>
/// フィールドスクロールを行うためのクラスです。
/// <para></para>
/// </summary>
public class Game_FieldScrl : MonoBehaviour
{
    // ********************
    // 各種パラメータを入れる
    // ********************

    /// <summary>
    /// フィールドのスクロール量。
    /// </summary>
    public static int scrx, scry;

    /// <summary>
    /// 自機の中央座標。
    /// </summary>
    public static int cenx, ceny;

    /// <summary>
    /// 自動スクロール面の判定。
    /// </summary>
    public static int autosc;

    /// <summary>
    /// 雲移動参照用。menu上限はkumopatt
    /// </summary>
    public static int[] fogx = new int[2];

    /// <summary>
    /// 雲移動参照用。menu上限はkumopatt
    /// </summary>
    public static int[] fogy = new int[2];

    /// <summary>
    /// バックグラウンド管理。
    /// </summary>
    BGParent mainBGP;

    /// <summary>
    /// バックグラウンド(湖を除く)管理。
    /// </summary>
    Transform backTR;

    /// <summary>
    /// 湖管理。
    /// </summary>
    Transform lakeTR;

    /// <summary>
    /// 雲管理。
    /// </summary>
    Transform fogTR;

    /// <summary>
    /// プレイヤー。
    /// </summary>
    Game_MyCtrl myMC;

    /// <summary>
    /// 敵生成。
    /// </summary>
    Game_EnemyBorn enpEB;

    // **********
    // 関数の定義
    // **********

    /// <summary>
    /// バックグラウンドの生成などを行います。
    /// </summary>
    private void Awake()
    {
        // Lookups are by object name, so renaming any of these scene objects breaks scrolling.
        // myMC is not set here; BGScr(true) has to run once before Update calls BGScr(false), or
        // myMC.GetPos() fails on a null reference.
        this.mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
        this.backTR = GameObject.Find("backg").transform;
        this.lakeTR = GameObject.Find("Lake").transform;
        this.fogTR = GameObject.Find("Fog").transform;
        this.enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
    }

    /// <summary>
    /// フィールドのスクロールを行います。
    /// </summary>
    private void Update()
    {
        // Paused freezes everything; a miss without pause only advances the fog drift.
        if (Game_WarpJudge.pausef == false && Game_WarpJudge.missf == false)
        {
            if (Game_WarpJudge.gamef == 1)
            {
                this.BGScr(false);
            }
        }
        else
        {
            if (Game_WarpJudge.pausef == false)
            {
                this.FogScr();
            }
        }
    }

    /// <summary>
    /// 場面行列に合わせて背景を設定します。これが試合画面の操作を兼任しています。
    /// <para> </para>
    /// bornfはベースプレハブが一度呼ぶと解除されます。
    /// </summary>
    public void BGScr(bool bornf)
    {
        // c is how many auto-scroll pixels remain this frame; k[0] is the direction of the last
        // one-pixel step (negative when scry/scrx grew), and k[1] is the screen offset of the edge
        // where enemies appear.
        int i, c = 0; int[] k = new int[2];

        if (bornf == true)
        {
            this.myMC = GameObject.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>();
        }
        Vector2 myp = this.myMC.GetPos();
        Vector2 myv = this.myMC.GetVec();

        if (Game_WarpJudge.gamef == 1 && bornf == false)
        {
            // autosc flips between 0 and 1, so odd speeds alternate between ceil and floor. For
            // example, autoscr 9 gives (9+4)/8 = 1.625, so frames step 2 then 1 pixel, averaging
            // 1.5. autoscr also encodes the axis (even is vertical, odd is horizontal) and,
            // through %4, the direction.
            autosc = (autosc + 1) % 2;
            if (Game_StageInit.autoscr != -1)
            {
                if(autosc == 0) c = Mathf.CeilToInt((Game_StageInit.autoscr + 4) / 8f);
                else c = Mathf.FloorToInt((Game_StageInit.autoscr + 4) / 8f);
            }
        }

        // Fog offsets are kept in 1/400-pixel units: layer 0 drifts +0.4 px x and +0.2 px y per
        // frame, layer 1 drifts −0.5 px x. Adding 480*400 before % keeps layer 1 non-negative; the
        // wraps are 480 px horizontally and 960 px vertically.
        fogx[0] = (fogx[0] + 160) % (480 * 400); fogy[0] = (fogy[0] + 80) % (480 * 400 * 2);
        fogx[1] = (fogx[1] - 200 + (480 * 400)) % (480 * 400); fogy[1] = (fogy[1] + 100) % (480 * 400 * 2);

        // The horizontal target leads the player. With myv.x = 2, ceil(2.5) = 3, so cenx drops by
        // 3 each frame until it reaches the clamp of 146, leaving more room ahead of rightward
        // motion. ceny stays fixed at 120.
        cenx = Mathf.Min(Mathf.Max(146, cenx - Mathf.CeilToInt(Mathf.Sign(myv.x) * Mathf.Ceil(Mathf.Abs(myv.x) * 1.25f))), 254);
        ceny = 120;
        // Each iteration moves scry by at most one pixel, so an enemy row lying exactly on a
        // 16-pixel boundary is never skipped.
        while (true)
        {
            k[0] = 0;

            // 自動スクロール面の上下出現時に降らすため。
            if(bornf == true && Game_StageInit.autoscr != -1 && Game_StageInit.autoscr % 2 == 0)
            {
                if (Game_StageInit.autoscr % 4 == 0) // 上に出現
                {
                    scry = 0;
                    break;
                }
                else // 下に出現
                {
                    scry = (Game_StageInit.fldh * 16) - 240;
                    break;
                }
            }

            if (Game_StageInit.autoscr == -1 || Game_StageInit.autoscr % 2 == 1)
            {
                // Stop when the player is within ±1 px of ceny, or the view is already at the
                // bottom edge (scry ≥ fldh*16−240) or the top edge (scry ≤ 0) in the direction it
                // would move.
                if ((ceny - 1 <= myp.y - scry && myp.y - scry < ceny + 1) || (myp.y - scry >= ceny + 1 && (Game_StageInit.fldh * 16) - 241 < scry) || (myp.y - scry < ceny - 1 && scry <= 0))
                {
                    break;
                }
                if (myp.y - scry >= ceny + 1)
                {
                    k[0] = k[0] - 1;
                    scry = scry + 1;
                }
                if (myp.y - scry < ceny - 1)
                {
                    k[0] = k[0] + 1;
                    scry = scry - 1;
                }
            }
            else
            {
                // Vertical auto-scroll ignores the player and spends c pixels toward the bottom
                // (autoscr%4 == 0) or the top, stopping early at the field edge.
                if (c <= 0)
                {
                    break;
                }
                if (Game_StageInit.autoscr % 4 == 0)
                {
                    if ((Game_StageInit.fldh * 16) - 241 < scry)
                    {
                        break;
                    }
                    k[0] = k[0] - 1;
                    scry = scry + 1;
                }
                else
                {
                    if (scry <= 0)
                    {
                        break;
                    }
                    k[0] = k[0] + 1;
                    scry = scry - 1;
                }
            }

            if (bornf == false)
            {
                // New rows enter 272 px below the screen top (240 + 32) when scrolling down, and
                // 48 px above it otherwise.
                if (k[0] < 0) k[1] = 240 + 32;
                else k[1] = (-48);

                // Enemy rows lie on a 16-px grid, so flden[i,1]*16 − scry can equal k[1] only when
                // scry is a multiple of 16.
                if (scry % 16 == 0)
                {
                    for (i = 0; i < Game_StageInit.fldenc; i++)
                    {
                        // Types 26–35 spawn only while bossf is false. A candidate must sit within
                        // −48..432 px horizontally, must not be alive (fldenf) and must have no
                        // respawn cooldown left (fldenrc, set by DestroyEnemy).
                        if (((((Game_StageInit.flden[i, 2] < 26 || 36 <= Game_StageInit.flden[i, 2]) || Game_WarpJudge.bossf == false)) && (Game_StageInit.flden[i, 1] * 16 - scry == k[1] && (-48) <= Game_StageInit.flden[i, 0] * 16 - scrx && Game_StageInit.flden[i, 0] * 16 - scrx <= 240 + 192 && Game_StageInit.fldenf[i] == false && Game_StageInit.fldenrc[i] <= 0)))
                        {
                            // fldenf is set before the spawn so later scroll steps cannot spawn
                            // the same entry twice; DestroyEnemy clears it again. Spawns use the
                            // tile centre (+8 px).
                            Game_StageInit.fldenf[i] = true;
                            this.enpEB.EnemyBorn(i, Game_StageInit.flden[i, 2], Game_StageInit.flden[i, 0] * 16 + 8, Game_StageInit.flden[i, 1] * 16 + 8, new GameObject[2], new float[2] { Game_StageInit.flden[i, 3], Game_StageInit.flden[i, 4] });
                        }
                    }
                }
            }

            if(bornf == false)
            {
                if(Game_StageInit.autoscr != -1)
                {
                    if(Game_StageInit.autoscr % 2 == 0)
                    {
                        // c is spent only by the loop that matches the auto-scroll axis; the other
                        // loop then only follows the player.
                        c -= 1;
                    }
                }
            }
        }
        // The horizontal pass mirrors the vertical one with a 400 px wide screen: columns enter at
        // 432 on the right or −48 on the left, within a vertical window of −48..272.
        while (true)
        {
            k[0] = 0;

            // 自動スクロール面の左右出現時に降らすため。
            if (bornf == true && Game_StageInit.autoscr != -1 && Game_StageInit.autoscr % 2 == 1)
            {
                if (Game_StageInit.autoscr % 4 == 1) // 左に出現
                {
                    scrx = 0;
                    break;
                }
                else // 右に出現
                {
                    scrx = (Game_StageInit.fldw * 16) - 400;
                    break;
                }
            }

            if (Game_StageInit.autoscr == -1 || Game_StageInit.autoscr % 2 == 0)
            {
                if ((cenx - 1 <= myp.x - scrx && myp.x - scrx < cenx + 1) || (myp.x - scrx >= cenx + 1 && (Game_StageInit.fldw * 16) - 401 < scrx) || (myp.x - scrx < cenx - 1 && scrx <= 0))
                {
                    break;
                }
                if (myp.x - scrx >= cenx + 1)
                {
                    k[0] = k[0] - 1;
                    scrx = scrx + 1;
                }
                if (myp.x - scrx < cenx - 1)
                {
                    k[0] = k[0] + 1;
                    scrx = scrx - 1;
                }
            }
            else
            {
                if (c <= 0)
                {
                    break;
                }
                if (Game_StageInit.autoscr % 4 == 1)
                {
                    if ((Game_StageInit.fldw * 16) - 401 < scrx)
                    {
                        break;
                    }
                    k[0] = k[0] - 1;
                    scrx = scrx + 1;
                }
                else
                {
                    if (scrx <= 0)
                    {
                        break;
                    }
                    k[0] = k[0] + 1;
                    scrx = scrx - 1;
                }
            }

            if (bornf == false)
            {
                if (k[0] < 0) k[1] = 432;
                else k[1] = (-48);

                if (scrx % 16 == 0)
                {
                    for (i = 0; i < Game_StageInit.fldenc; i++)
                    {
                        if (((((Game_StageInit.flden[i, 2] < 26 || 36 <= Game_StageInit.flden[i, 2]) || Game_WarpJudge.bossf == false)) && (Game_StageInit.flden[i, 0] * 16 - scrx == k[1] && (-48) <= Game_StageInit.flden[i, 1] * 16 - scry && Game_StageInit.flden[i, 1] * 16 - scry <= 240 + 32 && Game_StageInit.fldenf[i] == false && Game_StageInit.fldenrc[i] <= 0)))
                        {
                            Game_StageInit.fldenf[i] = true;
                            this.enpEB.EnemyBorn(i, Game_StageInit.flden[i, 2], Game_StageInit.flden[i, 0] * 16 + 8, Game_StageInit.flden[i, 1] * 16 + 8, new GameObject[2], new float[2] { Game_StageInit.flden[i, 3], Game_StageInit.flden[i, 4] });
                        }
                    }
                }
            }

            if (bornf == false)
            {
                if (Game_StageInit.autoscr != -1)
                {
                    if (Game_StageInit.autoscr % 2 == 1)
                    {
                        c -= 1;
                    }
                }
            }
        }

        if (bornf == true)
        {
            // The first placement spawns every eligible enemy across the whole padded window at
            // once, since no edge was crossed.
            for (i = 0; i < Game_StageInit.fldenc; i++)
            {
                if (((((Game_StageInit.flden[i, 2] < 26 || 36 <= Game_StageInit.flden[i, 2]) || Game_WarpJudge.bossf == false)) && ((-48) <= Game_StageInit.flden[i, 1] * 16 - scry && Game_StageInit.flden[i, 1] * 16 - scry <= 240 + 32 && (-48) <= Game_StageInit.flden[i, 0] * 16 - scrx && Game_StageInit.flden[i, 0] * 16 - scrx <= 240 + 192 && Game_StageInit.fldenf[i] == false && Game_StageInit.fldenrc[i] <= 0)))
                {
                    Game_StageInit.fldenf[i] = true;
                    this.enpEB.EnemyBorn(i, Game_StageInit.flden[i, 2], Game_StageInit.flden[i, 0] * 16 + 8, Game_StageInit.flden[i, 1] * 16 + 8, new GameObject[2], new float[2] { Game_StageInit.flden[i, 3], Game_StageInit.flden[i, 4] });
                }
            }
        }

        // Pixels become world units at 0.01, centred on a 400×240 screen; scrx = scry = 0 gives
        // (−2, −1.2).
        this.GetComponent<BGParent>().OfsBG(new Vector3((-scrx - 200) * 0.01f, (-scry - 120) * 0.01f, 0));

        // 竹の背景のリサイズ処理。
        if (bornf == true)
        {
            if (Game_StageInit.bbg == 6)
            {
                // The bamboo layer drifts with fog layer 0 and wraps at 480×960 px, so it needs a
                // larger sprite than the other backgrounds.
                this.backTR.GetComponent<SpriteRenderer>().size = new Vector2(880, 1200);
            }
            else
            {
                this.backTR.GetComponent<SpriteRenderer>().size = new Vector2(640, 720);
            }
        }

        switch (Game_StageInit.bbg)
        {
            case 0: // 平原
            case 3: // 廃地
                // The parallax x wraps at the repeat width. With scrx 600: 300 −
                // floor(300/240)*240 = 60, so x = (−60 − 200)*0.01 = −2.6. The y offset follows
                // scry up to 240, shifted up by a positive lakeh and clamped to at least −240.
                this.backTR.position = new Vector3((-((scrx / 2f) - Mathf.Floor(scrx / 2f / 240f) * 240f) - 200) * 0.01f, (-Mathf.Max(Mathf.Min((scry / 1f), 240f) - Mathf.Max(0, Game_StageInit.lakeh), -240f) - 120) * 0.01f, 0);
                break;
            case 1: // 台地
                this.backTR.position = new Vector3((-((scrx / 2f) - Mathf.Floor(scrx / 2f / 120f) * 120f) - 200) * 0.01f, (-Mathf.Max(Mathf.Min((scry / 1f), 240f) - Mathf.Max(0, Game_StageInit.lakeh), -240f) - 120) * 0.01f, 0);
                break;
            case 2: // 山地
            case 4: // 山ぎわ
                this.backTR.position = new Vector3((-((scrx / 2f) - Mathf.Floor(scrx / 2f / 96f) * 96f) - 200) * 0.01f, (-Mathf.Max(Mathf.Min((scry / 1f), 240f) - Mathf.Max(0, Game_StageInit.lakeh), -240f) - 120) * 0.01f, 0);
                break;
            case 5: // 雲上
                this.backTR.position = new Vector3((-((scrx / 1.25f) - Mathf.Floor(scrx / 1.25f / 24) * 24) - 200) * 0.01f, (-Mathf.Max(Mathf.Min((scry / 1f), 240f) - Mathf.Max(0, Game_StageInit.lakeh), -240f) - 120) * 0.01f, 0);
                break;
            case 6: // 竹
                this.backTR.position = new Vector3((-((scrx / 1.25f) + (fogx[0] / 400f) - Mathf.Floor(((scrx / 1.25f) + (fogx[0] / 400f)) / 480) * 480) - 200) * 0.01f, (-((scry / 1f) + (fogy[0] / 400f) - Mathf.Floor(((scry / 1f) + (fogy[0] / 400f)) / 480 / 2) * 480 * 2) - 120) * 0.01f, 0);
                break;
            case 7: // 遺跡
                this.backTR.position = new Vector3((-((scrx / 2f) - Mathf.Floor(scrx / 2f / 192f) * 192) - 200) * 0.01f, (-Mathf.Max(Mathf.Min((scry / 1f), 240f) - Mathf.Max(0, Game_StageInit.lakeh), -240f) - 120) * 0.01f, 0);
                break;
            case 8: // 山(斜)
                this.backTR.position = new Vector3((-((scrx / 1.25f) - Mathf.Floor(scrx / 1.25f / 240) * 240) - 200) * 0.01f, (-Mathf.Max(Mathf.Min((scry / 1f), 240f) - Mathf.Max(0, Game_StageInit.lakeh), -240f) - 120) * 0.01f, 0);
                break;
            case 9: // 黒
                this.backTR.position = new Vector3(-2f, -1.2f, 0);
                break;
        }

        // scrx / 8 is integer division, so the lake pattern repeats every 8 px. Its top follows
        // lakeh − scry, capped at 256.
        this.lakeTR.position = new Vector3((-(scrx - Mathf.Floor(scrx / 8) * 8) - 200) * 0.01f, (Mathf.Min(-scry + Game_StageInit.lakeh, 256) - 120) * 0.01f, 0);
        if (Game_StageInit.fogn == 0)
        {
            // With fogn 0, the fog layer is parked at a fixed position instead of tracking the
            // view.
            this.fogTR.position = new Vector3(3f, -1.2f, 0);
        }
        else
        {
            this.fogTR.position = new Vector3((-((scrx / 1f) + (fogx[1] / 400f) - Mathf.Floor(((scrx / 1f) + (fogx[1] / 400f)) / 480) * 480) - 200) * 0.01f, (-((scry / 1f) + (fogy[1] / 400f) - Mathf.Floor(((scry / 1f) + (fogy[1] / 400f)) / 480 / 2) * 480 * 2) - 120) * 0.01f, 0);
        }
    }

    /// <summary>
    /// バックグラウンドの雲移動を行います。
    /// </summary>
    public void FogScr()
    {
        // These are the same increments as in BGScr, so the drift speed does not change whether or
        // not the view is scrolling.
        fogx[0] = (fogx[0] + 160) % (480 * 400); fogy[0] = (fogy[0] + 80) % (480 * 400 * 2);
        fogx[1] = (fogx[1] - 200 + (480 * 400)) % (480 * 400); fogy[1] = (fogy[1] + 100) % (480 * 400 * 2);

        if (Game_StageInit.bbg == 6) this.backTR.position = new Vector3((-((scrx / 1.25f) + (fogx[0] / 400f) - Mathf.Floor(((scrx / 1.25f) + (fogx[0] / 400f)) / 480) * 480) - 200) * 0.01f, (-((scry / 1f) + (fogy[0] / 400f) - Mathf.Floor(((scry / 1f) + (fogy[0] / 400f)) / 480 / 2) * 480 * 2) - 120) * 0.01f, 0);
        if (Game_StageInit.fogn != 0) this.fogTR.position = new Vector3((-((scrx / 1f) + (fogx[1] / 400f) - Mathf.Floor(((scrx / 1f) + (fogx[1] / 400f)) / 480) * 480) - 200) * 0.01f, (-((scry / 1f) + (fogy[1] / 400f) - Mathf.Floor(((scry / 1f) + (fogy[1] / 400f)) / 480 / 2) * 480 * 2) - 120) * 0.01f, 0);
    }
}
