using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlowTests
{
    static Game_MyCtrl P1 { get { return StageTests.P1; } }

    [Fact]
    public void PauseKeyStopsEverythingAndShowsThePauseSpriteUntilPressedAgain()
    {
        Play p = StageTests.Game("50 hold RightArrow 60\n60 press Return\n80 press Return\n").Run(62);
        Assert.True(Game_WarpJudge.pausef);
        Assert.True(Play.Find("Pause").GetComponent<SpriteRenderer>().enabled);
        float x = P1.GetPos().x;
        Game_EnemyCtrl e = StageTests.Enemies(0)[0];
        Vector2 ep = e.GetPos();
        p.Run(15);
        Assert.Equal(x, P1.GetPos().x);
        Assert.Equal(ep, e.GetPos());
        p.Run(10);
        Assert.False(Game_WarpJudge.pausef);
        Assert.False(Play.Find("Pause").GetComponent<SpriteRenderer>().enabled);
        Assert.True(P1.GetPos().x > x);
    }

    [Fact]
    public void AMissCostsALifeAndRestartsTheAreaAndTheLastOneEndsInOver()
    {
        Play p = StageTests.Game("50 hold RightArrow 30\n").Run(80);
        Game_WarpJudge.zanki = 1;
        Game_EnemyBorn eb = StageTests.EB;
        for (int miss = 0; miss < 2; miss++)
        {
            Game_WarpJudge.mylife[0] = 1;
            eb.EnemyBorn(-1, 14, P1.GetPos().x, P1.GetPos().y, new GameObject[2], new float[2]);
            p.Run(5);
            Assert.True(Game_WarpJudge.missf);
            Assert.True(p.Has("BGM stop"));
            if (miss == 1) break;
            p.Run(180);
            Assert.False(Game_WarpJudge.missf);
            Assert.Equal(0, Game_WarpJudge.zanki);
            Assert.Equal(12, Game_WarpJudge.mylife[0]);
            Assert.Equal(new Vector2(40, 48), P1.GetPos());
            Assert.Empty(StageTests.Enemies(14));
            Assert.Equal(2, p.log.Count(l => l.Contains("BGM play bgm01")));
            p.Run(10);
            Assert.Equal(0, P1.GetDie());
        }
        p.Run(240);
        Assert.Equal("over", p.Scene);
        Assert.Equal(-1, Game_WarpJudge.area);
    }

    [Fact]
    public void LeavingTheRightEdgeWarpsToTheNextAreaAndTheLastClearsTheStage()
    {
        Game_WarpJudge.cstage = 0; Game_WarpJudge.filen = 0;
        Play p = StageTests.Game().Run(50);
        P1.SetPos(new Vector2(Game_StageInit.fldw * 16 - 12, 48));
        Input.PlanKey(Host.frame, KeyCode.RightArrow, 20);
        p.Run(20);
        Assert.Equal(1, Game_WarpJudge.area);
        Assert.Equal(0, Game_FieldScrl.scrx);
        Assert.InRange(P1.GetPos().x, 40, 60);
        Assert.Empty(StageTests.Enemies(4));
        Assert.True(p.Has("BGM play bgm07"));

        // ボスを倒すと門が開き、右端から出るとクリア
        StageTests.Enemies(26)[0].DamageEnemy(null, 0, 1, true, 999);
        p.Run(3);
        P1.SetPos(new Vector2(Game_StageInit.fldw * 16 - 12, 48));
        Input.PlanKey(Host.frame, KeyCode.RightArrow, 20);
        p.Run(20);
        Assert.Equal(2, Game_WarpJudge.gamef);
        p.Run(50);
        Assert.Equal("clear", p.Scene);
        Assert.True(p.Has("BGM stop"));
        Assert.Equal("ステージ1クリア", Play.Find("T_Title_0").GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("File_0_CStage"));
    }

    [Fact]
    public void AnAutoScrollingAreaEntersAtItsLeftEdgeAndScrollsByItself()
    {
        Play p = StageTests.Game();
        Game_WarpJudge.stage = 5;
        p.Run(1);
        Assert.Equal(1, Game_StageInit.autoscr);
        Assert.Equal(0, Game_FieldScrl.scrx);
        p.Run(200);
        Assert.InRange(Game_FieldScrl.scrx, 60, 110);
        Assert.InRange(P1.GetPos().x - Game_FieldScrl.scrx, 3, 4);  //画面の後ろの端が押す

        // 壁との間に挟まれるとミス
        int c = Mathf.FloorToInt(P1.GetPos().x / 16) + 1;
        Game_StageInit.fldhit[2 * Game_StageInit.fldw + c] = Game_SpHitBG.HIT_WALL;
        Game_StageInit.fldhit[3 * Game_StageInit.fldw + c] = Game_SpHitBG.HIT_WALL;
        p.Run(60);
        Assert.True(Game_WarpJudge.missf);
        Assert.Equal("backg_6", Play.Find("backg").GetComponent<SpriteRenderer>().sprite.name);

        // 前の端は画面がフィールドの端に着くまで自機を止め、着いた後は次のエリアへ歩いて出られる
        while (Game_WarpJudge.missf) p.Run(1);
        p.Run(1);  //エリアは次のフレームで読み直される
        for (c = 30; c < 33; c++) Game_StageInit.fldhit[Game_StageInit.fldw + c] = Game_SpHitBG.HIT_WALL;
        Input.PlanKey(Host.frame, KeyCode.RightArrow, 1500);
        for (int i = 0; i < 1500 && Game_WarpJudge.area == 0; i++)
        {
            Game_WarpJudge.mylife[0] = 12;
            p.Run(1);
            if (Game_FieldScrl.scrx < Game_StageInit.fldw * 16 - 400) Assert.InRange(P1.GetPos().x - Game_FieldScrl.scrx, 3, 397);
        }
        Assert.Equal(1, Game_WarpJudge.area);
    }

    [Fact]
    public void TwoPlayersKeyMakes2PLeaveAndJoinAgainWithItsGauges()
    {
        Game_WarpJudge.stage = 0; Game_WarpJudge.area = -1; Game_WarpJudge.level = 0;
        Game_WarpJudge.mychara = new int[] { 0, 2 }; Game_WarpJudge.mylife = new int[] { 12, 12 };
        Play p = new Play("game", "50 press Keypad9\n80 hold RightArrow 20\n110 press Keypad9\n").Run(49);
        Assert.NotNull(Play.Find("My_2P(Clone)"));
        Assert.True(Play.Find("Guage_Life_2P").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("face_2", Play.Find("Face_2P").GetComponent<SpriteRenderer>().sprite.name);
        p.Run(3);
        Assert.Equal(-1, Game_WarpJudge.mychara[1]);
        Assert.False(Play.Find("Guage_Life_2P").GetComponent<SpriteRenderer>().enabled);
        Assert.False(Play.Find("Guage_Skill_2P").GetComponent<SpriteRenderer>().enabled);
        Assert.False(Play.Find("Face_2P").GetComponent<SpriteRenderer>().enabled);
        Assert.Null(Play.Find("My_2P(Clone)"));
        p.Run(60);
        Assert.Equal(2, Game_WarpJudge.mychara[1]);
        Assert.True(Play.Find("Guage_Life_2P").GetComponent<SpriteRenderer>().enabled);
        Assert.True(Play.Find("Face_2P").GetComponent<SpriteRenderer>().enabled);
        Game_MyCtrl p2 = Play.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>();
        Assert.Equal(0, p2.GetDie());
        Assert.InRange(p2.GetPos().x, P1.GetPos().x - 16, P1.GetPos().x + 16);
    }

    [Fact]
    public void OnATouchDeviceTheMapAndTheStageArePlayedByTouch()
    {
        Play p = new Play("map", "", RuntimePlatform.Android).Run(1);
        Assert.Null(Play.Find("Menu_P"));
        Assert.NotNull(Play.Find("Menu_A"));

        Game_WarpJudge.mychara = new int[] { 0, -1 };
        Game_WarpJudge.myskill = new int[2];
        // →, 跳, 攻, 技, 停止 のボタン
        p = StageTests.Game("50 touch 65 45 20\n80 touch 380 30 1\n120 touch 340 30 1\n160 touch 300 30 1\n190 touch 380 220 1\n", 0);
        Application.platform = RuntimePlatform.Android;
        p.Run(70);
        Assert.True(P1.GetPos().x > 50);
        p.Run(15);
        Assert.True(P1.GetPos().y > 48);
        p.Run(40);
        Assert.Equal(1, P1.GetAttackNum());
        Game_WarpJudge.myskill[0] = Game_WarpJudge.myskillm[0, 3];
        p.Run(60);
        Assert.True(p.Has("SE play se15"));
        Assert.True(Game_WarpJudge.myskill[0] < Game_WarpJudge.myskillm[0, 3]);
        Assert.False(Game_WarpJudge.pausef);
        p.Run(10);
        Assert.True(Game_WarpJudge.pausef);
    }
}
