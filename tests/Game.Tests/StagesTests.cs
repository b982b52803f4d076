/*
 * An xUnit test plays save file 2 through all eight stages in order. In each area it kills any
 * boss outright, then walks the player right until the area changes. It clicks past each clear
 * screen and checks that the title and saved stage go up by one. At the end it expects the ending
 * scene, every goal flag set, and enemy types 0–35 plus 63 all seen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StagesTests
{
    static Game_MyCtrl P1 { get { return StageTests.P1; } }

    /// <summary>自機を宙に浮かせて右へ進め、エリアを出るまで（出られなければ limit フレーム）進めます。</summary>
    static void CrossArea(Play p, int limit)
    {
        int a = Game_WarpJudge.area;
        float x = P1.GetPos().x;
        for (int i = 0; i < limit && Game_WarpJudge.area == a && Game_WarpJudge.gamef == 1; i++)
        {
            // With autoscroll -1 the player steps 4 per frame. Otherwise x stays at least 200 past
            // the scroll edge, so scrx 1000 gives x ≥ 1200.
            x = Game_StageInit.autoscr == -1 ? x + 4 : Mathf.Max(x + 0.5f, Game_FieldScrl.scrx + 200);
            // Once scrolling reaches the field's right limit (fldw*16 - 401), the scroll floor
            // stops rising, so an extra 4 keeps the player moving.
            if (Game_FieldScrl.scrx >= Game_StageInit.fldw * 16 - 401) x += 4;
            P1.SetPos(new Vector2(x, 180));
            // Refilling life every frame keeps the player from dying mid-crossing.
            Game_WarpJudge.mylife[0] = Game_WarpJudge.mylifem[0];
            p.Run(1);
        }
        p.Run(1);  // 次のエリアは敵を消した次のフレームに読み込まれる
    }

    [Fact]
    public void EightStagesInTurnEachWithItsEnemiesAndBossAreClearedIntoTheEnding()
    {
        Game_WarpJudge.stage = 0; Game_WarpJudge.cstage = 0; Game_WarpJudge.filen = 2; Game_WarpJudge.goalf = new bool[8];
        Play p = StageTests.Game("", 2);
        System.Collections.Generic.HashSet<int> seen = new System.Collections.Generic.HashSet<int>();
        for (int s = 0; s < 8; s++)
        {
            Assert.Equal("game", p.Scene);
            Assert.Equal(s, Game_WarpJudge.stage);
            p.Run(50);
            while (Game_WarpJudge.gamef == 1)
            {
                // FirstOrDefault yields 0 when no type is in 26–35, so 0 means no boss.
                int boss = Enumerable.Range(0, Game_StageInit.fldenc).Select(i => Game_StageInit.flden[i, 2]).FirstOrDefault(n => 26 <= n && n <= 35);
                for (int i = 0; i < Game_StageInit.fldenc; i++) seen.Add(Game_StageInit.flden[i, 2]);
                if (boss != 0)
                {
                    for (int i = 0; i < 120; i++) { Game_WarpJudge.mylife[0] = Game_WarpJudge.mylifem[0]; p.Run(1); }
                    Assert.Equal(StageTests.Enemies(boss)[0].gameObject, Game_WarpJudge.bossob);
                    StageTests.Enemies(boss)[0].DamageEnemy(null, 0, 1, true, 9999);
                    // Row 5, last column of the row-major hit map. With fldw 30 this is index 179;
                    // the loop waits for it to open.
                    int gate = 5 * Game_StageInit.fldw + Game_StageInit.fldw - 1;
                    for (int i = 0; i < 600 && Game_StageInit.fldhit[gate] != 0 && Game_WarpJudge.gamef == 1; i++) p.Run(1);
                    Assert.True(Game_StageInit.fldhit[gate] == 0 || Game_WarpJudge.gamef == 2, "boss " + boss);
                }
                CrossArea(p, 2000);
            }
            for (int i = 0; i < 400 && p.Scene != "clear"; i++) p.Run(1);
            p.Run(2);
            Assert.Equal("ステージ" + (s + 1) + "クリア", Play.Find("T_Title_0").GetComponent<Text>().text);
            Assert.Equal(s + 1, PlayerPrefs.GetInt("File_2_CStage"));
            // The click planned two frames ahead moves on from the clear screen.
            Input.PlanMouse(Host.frame + 2, 0, 100, 200, 1);
            p.Run(60);
        }
        Assert.Equal("demo_0", p.Scene);
        Assert.True(Game_WarpJudge.goalf.All(g => g));
        Assert.Equal(Enumerable.Range(0, 36).Append(63), seen.OrderBy(n => n));
    }
}
