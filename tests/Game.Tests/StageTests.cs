using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests
{
    /// <summary>
    /// Resets the statics the game keeps across scenes and runs. The b_Chr lists are static too and
    /// are cleared so no earlier run's entries remain.
    /// </summary>
    internal static Play Game(string script = "", int level = 0)
    {
        Game_WarpJudge.stage = 0; Game_WarpJudge.area = -1; Game_WarpJudge.level = level; Game_WarpJudge.zanki = 3;
        Game_WarpJudge.mychara = new int[] { 0, -1 }; Game_WarpJudge.mylifem = new int[] { 12, 12 }; Game_WarpJudge.mylife = new int[] { 12, 12 };
        Game_WarpJudge.myskill = new int[2];
        Game_EnemyBorn.b_Chr.Clear(); Game_MyCtrl.b_Chr.Clear();
        return new Play("game", script);
    }

    internal static Game_MyCtrl P1 { get { return Play.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>(); } }
    internal static Game_EnemyBorn EB { get { return Play.Find("EnemyParent").GetComponent<Game_EnemyBorn>(); } }
    internal static Game_EnemyCtrl[] Enemies(int num)
    {
        return Host.AllObjects().Select(g => g.GetComponent<Game_EnemyCtrl>()).Where(e => e != null && e.GetNum() == num).ToArray();
    }

    [Fact]
    public void EveryEnemyNumberRunsItsRoutine()
    {
        Play p = Game().Run(50);
        Game_EnemyBorn eb = EB;
        // Covers numbers 0 to 71. Life is refilled each round so contact damage never ends the
        // run.
        for (int n = 0; n < 72; n++)
        {
            eb.DestroyEnemys();
            p.Run(1);
            Game_WarpJudge.mylife[0] = 12;
            // Numbers from 56 up, except 64, get a fresh number-0 enemy as parent, and the rest
            // hang on the player.
            GameObject parent = n >= 56 && n != 64 ? eb.EnemyBorn(-1, 0, 260, 60, new GameObject[2], new float[2]) : P1.gameObject;
            SpriteRenderer sr = eb.EnemyBorn(-1, n, 150, 60, new GameObject[2] { parent, null }, new float[3] { 0, 2, 2 }).GetComponent<SpriteRenderer>();
            Sprite[] own = eb.ChrPreset(n, n == 22 ? 8 : 0);  //絵のある番号は自分の絵を使う
            p.Run(1);
            // Numbers with no preset, or no sprite yet, are not checked.
            Assert.True(own == null || own.Length == 0 || sr.sprite == null || own.Contains(sr.sprite), "sprite of " + n + ": " + sr.sprite?.name);
            // The enemy number is wrapped into the exception so a failure names it.
            try { p.Run(90); } catch (System.Exception e) { throw new System.Exception("enemy " + n, e); }
        }
    }

    [Fact]
    public void StageStartsWithFieldPlayerBgmAndEnemiesThatSpawnAsItScrolls()
    {
        Play p = Game("5 hold RightArrow 200\n").Run(1);
        Assert.True(p.Has("BGM play bgm01"));
        Assert.Equal(0, Game_WarpJudge.gamef);
        // Field (40, 48) is world (-1.6, -0.72), that is x / 100 - 2 and y / 100 - 1.2.
        Assert.Equal(new Vector2(40, 48), P1.GetPos());
        Assert.Equal(-1.6f, P1.transform.position.x, 3);
        Assert.Equal(-0.72f, P1.transform.position.y, 3);
        Assert.NotNull(Play.Find("Chip_0_0"));
        // At first only enemies near the start exist. Number 4 appears later as the field scrolls.
        Assert.Single(Enemies(0));
        Assert.Empty(Enemies(4));
        p.Run(150);
        // gamef is 0 on the first frame and 1 once play runs.
        Assert.Equal(1, Game_WarpJudge.gamef);
        Assert.True(P1.GetPos().x > 200);
        Assert.True(Game_FieldScrl.scrx > 0);

        // 倒した敵はしばらく出ない
        Game_EnemyCtrl e = Enemies(1)[0];
        int id = e.GetID();
        e.DestroyEnemy(true);
        p.Run(1);
        // A beaten enemy's slot gets a count of 899, and redrawing the field does not bring the
        // enemy back.
        Assert.Equal(899, Game_StageInit.fldenrc[id]);
        Play.Find("BGParent_Main").GetComponent<Game_FieldScrl>().BGScr(true);
        Assert.Empty(Enemies(1));
    }

    [Fact]
    public void PlayerRunsStopsJumpsLandsAndFallsIntoAGap()
    {
        // Right is held on frames 50 to 59, and C on frames 90 to 109.
        Play p = Game("50 hold RightArrow 10\n90 hold C 20\n").Run(61);
        Assert.InRange(P1.GetPos().x, 45, 75);
        p.Run(20);
        float x = P1.GetPos().x;
        p.Run(5);
        // With no key held the x position stays put.
        Assert.Equal(x, P1.GetPos().x);
        p.Run(14);
        Assert.True(P1.GetPos().y > 70);
        p.Run(60);
        // The player lands back at height 48 with no jump state.
        Assert.Equal(48, P1.GetPos().y);
        Assert.Equal(0, P1.GetJump());

        // 走って穴に落ちるとミス
        P1.SetPos(new Vector2(18 * 16, 48));
        // From x 288 (tile 18), holding right for 60 frames runs into a gap.
        Input.PlanKey(Host.frame, KeyCode.RightArrow, 60);
        p.Run(60);
        Assert.True(Game_WarpJudge.missf);
    }

    [Fact]
    public void PlayerClimbsTheLadderAndRidesTheLift()
    {
        Play p = Game().Run(50);
        // Tile 30's middle is x 488. After climbing, the player stands at y 144, one tile above
        // row 8.
        P1.SetPos(new Vector2(30 * 16 + 8, 48));
        Input.PlanKey(Host.frame, KeyCode.UpArrow, 100);
        p.Run(110);
        Assert.Equal(new Vector2(30 * 16 + 8, 8 * 16 + 16), P1.GetPos());
        Assert.Equal(0, P1.GetJump());

        Game_EnemyCtrl lift = Enemies(24)[0];
        // Dropped from y 80 onto lift number 24, the player rides it: the same x shift within 1,
        // and 16 above the lift.
        P1.SetPos(new Vector2(lift.GetPos().x, 80));
        p.Run(30);
        Assert.Equal(lift.gameObject, P1.GetLift());
        float x = P1.GetPos().x, lx = lift.GetPos().x;
        p.Run(10);
        Assert.Equal(lift.GetPos().x - lx, P1.GetPos().x - x, 1);
        Assert.Equal(lift.GetPos().y + 16, P1.GetPos().y);
        Assert.False(Game_WarpJudge.missf);
    }

    [Fact]
    public void AConveyorCarriesTheStandingPlayerAndAShotVanishesAtAWall()
    {
        Play p = Game();
        // Game() resets stage to 0. Setting it before the first Run still takes effect, because
        // the field is built once frames run.
        Game_WarpJudge.stage = 1;
        p.Run(50);
        EB.DestroyEnemys();
        // From tile 26's middle, x 424, the conveyor carries the player over 12 px in 30 frames
        // without input.
        P1.SetPos(new Vector2(26 * 16 + 8, 48));
        p.Run(30);
        Assert.True(P1.GetPos().x > 26 * 16 + 20);

        // 開けた所では飛び続ける弾が、門の手前では消える
        Game_WarpJudge.stage = 0; Game_WarpJudge.area = 1;
        // A new Play without Game() keeps stage 0 and area 1.
        p = new Play("game").Run(50);
        int[] life = new int[2];
        for (int k = 0; k < 2; k++)
        {
            // Fires first in the open at x 40, then at x 376 just before the gate.
            P1.SetPos(new Vector2(k == 0 ? 40 : 23 * 16 + 8, 48));
            Input.PlanKey(Host.frame, KeyCode.X, 1);
            p.Run(2);
            // Counts the frames a number-36 shot exists.
            for (int i = 0; i < 60; i++) { p.Run(1); if (Enemies(36).Length > 0) life[k]++; }
        }
        Assert.True(life[0] > 10 && life[1] > 0 && life[1] < 4, life[0] + " " + life[1]);
    }

    [Fact]
    public void ABlockStopsThePlayerUntilAnAttackBreaksIt()
    {
        Play p = Game().Run(50);
        // From x 360 walking right, the player stops 8 px short of tile 24's left edge, x 384.
        P1.SetPos(new Vector2(22 * 16 + 8, 48));
        Input.PlanKey(Host.frame, KeyCode.RightArrow, 30);
        p.Run(30);
        Assert.InRange(P1.GetPos().x, 24 * 16 - 8, 24 * 16 - 7);
        Input.PlanKey(Host.frame, KeyCode.X, 1);
        p.Run(40);
        Assert.True(p.Has("SE play se53"));
        // Hit and chip maps are indexed row * fldw + column. Row 3, column 24 is the block.
        Assert.Equal(0, Game_StageInit.fldhit[3 * Game_StageInit.fldw + 24]);
        Assert.Null(Play.Find("Chip_24_3"));
        Input.PlanKey(Host.frame, KeyCode.RightArrow, 30);
        p.Run(30);
        Assert.True(P1.GetPos().x > 24 * 16 + 8);
    }

    [Fact]
    public void EachCharacterAttacksAndSpendsSkillOnEachSpecial()
    {
        // Numbers of each character's attack objects, for characters 0 to 3.
        int[,] range = { { 36, 39 }, { 40, 45 }, { 46, 49 }, { 50, 55 } };
        // 技ごとのキー: 技だけ、↑+技、↓+技、攻撃+技（あーちゃん）、技を押し続ける（たっくん）
        KeyCode[][,] keys =
        {
            new KeyCode[,] { { KeyCode.Z, KeyCode.Z }, { KeyCode.UpArrow, KeyCode.Z }, { KeyCode.None, KeyCode.Z } },
            new KeyCode[,] { { KeyCode.Z, KeyCode.Z }, { KeyCode.DownArrow, KeyCode.Z }, { KeyCode.X, KeyCode.Z } },
            new KeyCode[,] { { KeyCode.Z, KeyCode.Z }, { KeyCode.DownArrow, KeyCode.Z }, { KeyCode.UpArrow, KeyCode.Z } },
            new KeyCode[,] { { KeyCode.Z, KeyCode.Z }, { KeyCode.UpArrow, KeyCode.Z }, { KeyCode.DownArrow, KeyCode.Z } },
        };
        for (int c = 0; c < 4; c++)
        {
            Game_WarpJudge.mychara = new int[] { c, -1 };
            Play p = Game();
            // Game() put mychara back to {0, -1}, so the character is set again before the first
            // Run.
            Game_WarpJudge.mychara[0] = c;
            p.Run(50);
            EB.DestroyEnemys();
            Input.PlanKey(Host.frame, KeyCode.X, 1);
            Assert.True(Attack(p, range[c, 0], range[c, 1]) == 1, "normal attack of " + c);
            for (int atn = 2; atn <= 4; atn++)
            {
                // The gauge is filled to myskillm[0, 3], and each special must use myskillm[0, atn
                // - 2].
                int full = Game_WarpJudge.myskill[0] = Game_WarpJudge.myskillm[0, 3];
                Input.PlanKey(Host.frame, keys[c][atn - 2, 0], 8);
                // The first key is held 8 frames and the second is pressed a frame later. With no
                // first key, Z is held 20 frames instead.
                Input.PlanKey(Host.frame + 1, keys[c][atn - 2, 1], keys[c][atn - 2, 0] == KeyCode.None ? 20 : 1);
                Assert.True(Attack(p, range[c, 0], range[c, 1]) == atn, "special " + atn + " of " + c);
                Assert.Equal(full - Game_WarpJudge.myskillm[0, atn - 2], Game_WarpJudge.myskill[0]);
            }
            if (c == 1)
            {
                // 鉤が戻る前の↓+技は撃たず、ゲージも減らない
                int full = Game_WarpJudge.myskill[0] = Game_WarpJudge.myskillm[0, 3];
                EB.EnemyBorn(-1, 40, P1.GetPos().x + 10, P1.GetPos().y + 4, new GameObject[] { P1.gameObject, null }, new float[] { 0, 1, 0 });
                Input.PlanKey(Host.frame, KeyCode.DownArrow, 8);
                Input.PlanKey(Host.frame + 1, KeyCode.Z, 1);
                Assert.Equal(0, Attack(p, 43, 43));
                Assert.Equal(full, Game_WarpJudge.myskill[0]);
            }
        }
    }

    /// <summary>攻撃が終わるまで進め、出た攻撃の番号を返します（その子の攻撃物が出なければ 0）。</summary>
    static int Attack(Play p, int from, int to)
    {
        // Runs at least 5 frames, then until the attack number is back to 0, at most 150. Then 30
        // more frames let objects clear.
        int atn = 0;
        bool seen = false;
        for (int i = 0; i < 150 && (i < 5 || P1.GetAttackNum() != 0); i++)
        {
            p.Run(1);
            atn = Mathf.Max(atn, P1.GetAttackNum());
            for (int n = from; n <= to; n++) seen |= Enemies(n).Length > 0;
        }
        p.Run(30);
        // The highest attack number counts only if some object in the range appeared.
        return seen ? atn : 0;
    }

    [Fact]
    public void AnAttackBeatsAnEnemyWithABurst()
    {
        Play p = Game().Run(50);
        Game_EnemyBorn eb = EB;
        eb.DestroyEnemys();
        p.Run(1);
        // A number-0 enemy 30 px ahead. The X attack beats it within 30 frames, leaving 12
        // number-70 pieces.
        eb.EnemyBorn(-1, 0, P1.GetPos().x + 30, P1.GetPos().y, new GameObject[2], new float[2]);
        p.Run(2);
        Input.PlanKey(Host.frame, KeyCode.X, 1);
        p.Until("SE play se52", 30).Run(1);
        Assert.Empty(Enemies(0));
        Assert.Equal(12, Enemies(70).Length);
    }

    [Fact]
    public void AnEnemyTouchingThePlayerHurtsItAndTheItemHeals()
    {
        Play p = Game().Run(50);
        Game_EnemyBorn eb = EB;
        eb.DestroyEnemys();
        p.Run(1);
        eb.EnemyBorn(-1, 14, P1.GetPos().x + 4, P1.GetPos().y, new GameObject[2], new float[2]);
        p.Run(5);
        Assert.Equal(11, Game_WarpJudge.mylife[0]);
        Assert.True(p.Has("SE play se27"));
        // Gauge width is 64 at full life 12, so life 11 gives 64 * 11 / 12, about 58.67.
        Assert.Equal(64f * 11 / 12, Play.Find("Guage_Life_1P").GetComponent<SpriteRenderer>().size.x, 3);
        Game_WarpJudge.mylife[0] = 6;
        // Item number 25 at the player's spot heals life from 6 to 8.
        eb.EnemyBorn(-1, 25, P1.GetPos().x, P1.GetPos().y, new GameObject[2], new float[2]);
        p.Run(20);
        Assert.Equal(8, Game_WarpJudge.mylife[0]);
        Assert.True(p.Has("SE play se34"));

        // 弾は速さが奇数でも一つ減らす
        eb.DestroyEnemys();
        p.Run(120);
        eb.EnemyBorn(-1, 57, P1.GetPos().x + 4, P1.GetPos().y, new GameObject[2], new float[3] { 0, 24, 3 });
        p.Run(5);
        Assert.Equal(7, Game_WarpJudge.mylife[0]);
    }

    [Fact]
    public void AttacksPassThroughABurnersFlame()
    {
        Game_WarpJudge.mychara = new int[] { 1, -1 };
        Play p = Game();
        Game_WarpJudge.mychara[0] = 1;
        Game_WarpJudge.stage = 4;
        p.Run(50);
        Game_EnemyBorn eb = EB;
        eb.DestroyEnemys();
        p.Run(1);
        eb.EnemyBorn(-1, 22, P1.GetPos().x + 40, P1.GetPos().y, new GameObject[2], new float[2]);
        // Presses X every 10 frames for 400 frames, with life refilled each frame. Exactly one
        // burner must remain.
        for (int i = 0; i < 400; i++)
        {
            if (i % 10 == 0) Input.PlanKey(Host.frame, KeyCode.X, 1);
            Game_WarpJudge.mylife[0] = 12;
            p.Run(1);
        }
        Assert.Single(Enemies(22));
    }

    [Fact]
    public void TheSisterInBoss2sRoomPassesItsDamageToTheBoss()
    {
        Play p = Game();
        Game_WarpJudge.stage = 2; Game_WarpJudge.area = 1;
        // Game() resets the statics, then a fresh Play loads stage 2 area 1 with boss 28 and
        // number 63.
        p = new Play("game").Run(50);
        Game_EnemyCtrl boss = Enemies(28)[0], sister = Enemies(63)[0];
        int life = boss.GetLife();
        sister.DamageEnemy(null, 0, 1, true, 5);
        Assert.Equal(life - 5, boss.GetLife());
    }

    [Fact]
    public void TheBossShowsItsGaugeTakesDamageAndOpensTheGateWhenBeaten()
    {
        Game_WarpJudge.stage = 0;
        Play p = Game();
        Game_WarpJudge.area = 1;
        p = new Play("game").Run(50);
        Game_EnemyCtrl boss = Enemies(26)[0];
        Assert.True(Game_WarpJudge.bossf);
        Assert.Equal(boss.gameObject, Game_WarpJudge.bossob);
        SpriteRenderer g = Play.Find("Guage_Boss").GetComponent<SpriteRenderer>();
        Assert.True(g.enabled);
        // Width is 64 at full life, and 60 damage halves it, so this boss starts with 120.
        Assert.Equal(64f, g.size.x);
        boss.DamageEnemy(null, 0, 1, true, 60);
        Assert.Equal(32f, g.size.x);
        // The gate is the last column of row 5. Chip_25_5 shows this field is 26 tiles wide, and
        // while the boss lives the tile there is 74.
        Assert.Equal(74, Game_StageInit.fld[5 * Game_StageInit.fldw + Game_StageInit.fldw - 1]);
        boss.DamageEnemy(null, 0, 1, true, 60);
        p.Run(3);
        Assert.Equal(0f, g.size.x);
        Assert.Equal(0, Game_StageInit.fldhit[5 * Game_StageInit.fldw + Game_StageInit.fldw - 1]);
        Assert.Null(Play.Find("Chip_25_5"));

        // ボス4は一緒にスクロールする部屋で攻撃を受け、落ちきるとクリア
        Game_WarpJudge.stage = 3; Game_WarpJudge.area = 1;
        p = new Play("game").Run(50);
        boss = Enemies(29)[0];
        // Presses X every 8 frames with life refilled until gamef leaves 1, at most 6000 frames.
        // gamef 2 means cleared.
        for (int i = 0; i < 6000 && Game_WarpJudge.gamef == 1; i++)
        {
            if (i % 8 == 0) Input.PlanKey(Host.frame, KeyCode.X, 1);
            Game_WarpJudge.mylife[0] = 12;
            p.Run(1);
        }
        Assert.Equal(0, boss.GetLife());
        Assert.Equal(2, Game_WarpJudge.gamef);
        Assert.True(Game_FieldScrl.scrx > 400);

        // ボス6を倒すと穴が埋まり、自機は床の上から門を出られる
        Game_WarpJudge.stage = 6; Game_WarpJudge.area = 1;
        p = new Play("game").Run(100);
        Enemies(32)[0].DamageEnemy(null, 0, 1, true, 999);
        p.Run(300);
        // Once the boss falls and 300 frames pass, row 1 column 2 is wall, so the hole is filled.
        Assert.Equal(Game_SpHitBG.HIT_WALL, Game_StageInit.fldhit[Game_StageInit.fldw + 2]);
        Input.PlanKey(Host.frame, KeyCode.RightArrow, 300);
        p.Run(300);
        Assert.Equal(2, Game_WarpJudge.area);
        Assert.False(Game_WarpJudge.missf);
    }
}
