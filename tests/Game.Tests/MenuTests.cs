using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// 画面ピクセル: Button_k は ((k%2)*200+100, 200-(k/2)*40)
public class MenuTests
{
    /// <summary>
    /// Builds a script line "frame cmd x y" at Button_k's pixel, with column k%2 and row k/2, rows
    /// 40 px apart. For example, Click(5, 3) gives "5 click 300 160".
    /// </summary>
    static string Click(int frame, int k, string cmd = "click") { return frame + " " + cmd + " " + ((k % 2) * 200 + 100) + " " + (200 - (k / 2) * 40) + "\n"; }

    [Fact]
    public void LogoPlaysBgmFadesAndGoesToTitleAfter240Frames()
    {
        // The logo lasts 240 steps. After 239 steps it is still shown, and the next step moves to
        // the title.
        Play p = new Play("rogo").Run(239);
        Assert.True(p.Has("[0] BGM play bgm00 volume 0.5"));
        Assert.True(p.Has("[1] fade in") && p.Has("[200] fade out"));
        Assert.Equal("rogo", p.Scene);
        Assert.Equal("rogo", Play.Find("rogo").GetComponent<SpriteRenderer>().sprite.name);
        p.Run(1);
        Assert.Equal("title", p.Scene);

        // A saved stage in the settings (here file 2 at stage 3) switches the logo to a different
        // sprite.
        new Play("rogo", "", RuntimePlatform.LinuxPlayer, "File_2_CStage=3\n").Run(1);
        Assert.StartsWith("rogo_", Play.Find("rogo").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void TitleReadsSettingsAndReturnMakesTheFourJumpIntoTitleSelect()
    {
        // Only key slot 0 is overridden, so slot 1 keeps its default 30. BGMVolume 3 is expected
        // to play at volume 0.75.
        Play p = new Play("title", "5 press Return\n", RuntimePlatform.LinuxPlayer, "KeyConfig_0_0=5\nBGMVolume=3\n").Run(10);
        Assert.Contains("Ｅｎｔｅｒ", Play.Find("T_Press").GetComponent<Text>().text);
        // The end year comes from the clock, so the expected text is built at run time.
        Assert.Equal("(C) Sample Studio 2022-" + DateTime.Now.Year, Play.Find("T_Copyright").GetComponent<Text>().text);
        Assert.Equal(5, Title_ButtonCtrl.keyconf[0, 0]);
        Assert.Equal(30, Title_ButtonCtrl.keyconf[0, 1]);
        Assert.True(p.Has("BGM play bgm11 volume 0.75"));
        Assert.True(p.Has("SE play se07"));
        // After Return the character rises and changes sprite, and the scene moves on by frame 85.
        float y = Play.Find("Mona").transform.position.y;
        p.Run(5);
        Assert.True(Play.Find("Mona").transform.position.y > y);
        Assert.Equal("title_chara_1", Play.Find("Mona").GetComponent<SpriteRenderer>().sprite.name);
        p.Run(70);
        Assert.Equal("titlesel", p.Scene);

        // On Android the prompt asks for a tap instead of Enter.
        new Play("title", "", RuntimePlatform.Android).Run(1);
        Assert.Equal("画面をタップだ！", Play.Find("T_Press").GetComponent<Text>().text);
    }

    [Fact]
    public void TitleClickOnEmptySpaceStartsButTheLinkOpensItsUrlOnly()
    {
        // (360, 20) is the link. It opens the page and keeps the title, while a click anywhere
        // else starts.
        Play p = new Play("title", "3 click 360 20\n").Run(80);
        Assert.True(p.Has("open https://sample-studio.example/unity/privacy"));
        Assert.Equal("title", p.Scene);
        p = new Play("title", "3 click 200 200\n").Run(80);
        Assert.False(p.Has("open "));
        Assert.Equal("titlesel", p.Scene);
    }

    [Fact]
    public void FileSelectStartsNewAndSavedFilesIntoMap()
    {
        // The file buttons are the even ones, 0, 2 and 4, for files 0 to 2. File_1_Goal=5 is
        // binary 101, so goals 0 and 2 are set and goal 1 is not. CStage 3 shows as stage 4, and
        // CStage 8 as all cleared.
        Play p = new Play("titlesel", Click(2, 0) + Click(5, 2), RuntimePlatform.LinuxPlayer, "File_1_CStage=3\nFile_1_Goal=5\nFile_2_CStage=8\n").Run(4);
        Assert.Equal("[1] 始めから", Play.Find("T_Button_0").GetComponent<Text>().text);
        Assert.Equal("[2] ステージ4", Play.Find("T_Button_2").GetComponent<Text>().text);
        Assert.Equal("[3] 全クリア", Play.Find("T_Button_4").GetComponent<Text>().text);
        p.Run(60);
        Assert.Equal("map", p.Scene);
        Assert.Equal(1, Game_WarpJudge.filen);
        Assert.Equal(3, Game_WarpJudge.cstage);
        Assert.True(Game_WarpJudge.goalf[0] && !Game_WarpJudge.goalf[1] && Game_WarpJudge.goalf[2]);
        Assert.Equal(-1, Game_WarpJudge.mychara[1]);
    }

    [Fact]
    public void HoldingOnAFileFor300FramesDeletesIt()
    {
        Play p = new Play("titlesel", Click(2, 0), RuntimePlatform.LinuxPlayer, "File_0_CStage=2\n").Run(4);
        // Mouse held at (300, 200) for 300 frames. The file survives 299 frames and is gone after
        // the 300th.
        Input.PlanMouse(Host.frame, 0, 300, 200, 300);
        p.Run(299);
        Assert.True(PlayerPrefs.HasKey("File_0_CStage"));
        Assert.True(p.Has("SE play se00"));
        p.Run(1);
        Assert.False(PlayerPrefs.HasKey("File_0_CStage"));
        Assert.True(p.Has("SE play se52"));
        Assert.Equal("[1] 始めから", Play.Find("T_Button_0").GetComponent<Text>().text);
        // The deletion reaches the settings file on disk at once.
        Assert.DoesNotContain("File_0_CStage", File.ReadAllText(p.prefs));
    }

    [Fact]
    public void KeyConfigAssignsEightKeysAndSavesThem()
    {
        string keys = "";
        string[] names = { "W", "S", "A", "D", "J", "K", "L", "P" };
        // Eight key presses two frames apart, on frames 20 to 34, fill slots 0 to 7 in order.
        for (int i = 0; i < 8; i++) keys += (20 + i * 2) + " press " + names[i] + "\n";
        // 主 → 設定 → キー設定 → 1Pキーボード → 割り当て
        Play p = new Play("titlesel", Click(2, 1) + Click(4, 0) + Click(6, 0) + Click(8, 1) + "12 press Joystick1Button5\n" + keys).Run(7);
        // Before any key is pressed, slot 0 still shows its default arrow.
        Assert.StartsWith("上　：↑", Play.Find("T_Title_0").GetComponent<Text>().text);
        p.Run(33);
        Assert.True(p.Has("「上キー」"));
        Assert.True(p.Has("SE play se04"));
        Assert.Equal(new KeyCodeSetter().KKeyToNum(KeyCode.W), Title_ButtonCtrl.keyconf[0, 0]);
        Assert.Equal(new KeyCodeSetter().KKeyToNum(KeyCode.P), Title_ButtonCtrl.keyconf[0, 7]);
        // Each keyboard slot of 1P is saved as KeyConfig_0_n.
        Assert.Equal(Title_ButtonCtrl.keyconf[0, 4], PlayerPrefs.GetInt("KeyConfig_0_4"));
        // The key config menu stays open after the eighth key.
        Assert.True(Play.Find("Menu_KConfig").activeSelf);
    }

    [Fact]
    public void PadConfigSwapsABAndResetRestoresDefaults()
    {
        // キー設定 → 1Pパッド → 右クリックでAB反転 → 戻る → リセット
        Play p = new Play("titlesel", Click(2, 1) + Click(4, 0) + Click(6, 2) + Click(8, 0, "rclick") + Click(10, 0) + Click(12, 5)).Run(8);
        // Before the right click takes effect, pad slot 0 is 3, shown as A 03. After it, 23 shows
        // as B 03 and is saved under KeyConfig_2_0.
        Assert.Contains("Aパッド-03ボタン", Play.Find("T_Title_0").GetComponent<Text>().text);
        p.Run(1);
        Assert.Equal(23, Title_ButtonCtrl.padconf[0, 0]);
        Assert.Equal(23, PlayerPrefs.GetInt("KeyConfig_2_0"));
        Assert.Contains("Bパッド-03ボタン", Play.Find("T_Title_0").GetComponent<Text>().text);
        // Reset puts back 3 and deletes the saved key instead of writing the default.
        p.Run(5);
        Assert.Equal(3, Title_ButtonCtrl.padconf[0, 0]);
        Assert.False(PlayerPrefs.HasKey("KeyConfig_2_0"));
    }

    [Fact]
    public void VolumesAreSavedAndTheSoundTestPlaysTracks()
    {
        Play p = new Play("titlesel", Click(2, 1) + Click(4, 1) + Click(6, 3) + Click(7, 5) + Click(8, 8)
            + Click(10, 2) + Click(12, 1) + Click(14, 2) + Click(16, 4) + Click(18, 5) + Click(20, 2, "rclick") + Click(22, 6)).Run(9);
        // BGMVolume 3 is logged as 0.75, and SEVolume 1 as 0.375.
        Assert.True(p.Has("[6] BGM volume 0.75"));
        Assert.True(p.Has("SE play se00 volume 0.375"));
        Assert.Equal(3, PlayerPrefs.GetInt("BGMVolume"));
        Assert.Equal(1, PlayerPrefs.GetInt("SEVolume"));
        // The sound test stops the music on frame 10 before playing a chosen track on frame 14.
        p.Run(14);
        Assert.True(p.Has("[10] BGM stop"));
        Assert.True(p.Has("text T_Title_1: 01"));
        Assert.True(p.Has("[14] BGM play bgm00"));
        Assert.True(p.Has("text T_Title_3: 01"));
        Assert.True(p.Has("[18] SE play se01"));
        // The right click picks a track at random, so only the range bgm00 to bgm14 is checked.
        Assert.Matches("BGM play bgm(0[0-9]|1[0-4])", string.Join("\n", p.log.FindAll(l => l.StartsWith("[20]"))));
        Assert.True(Play.Find("Menu_Option_P").activeSelf);
    }

    [Fact]
    public void ClickingAFlyingEnemyBurstsItIntoSixAndBackGoesToTitle()
    {
        // Enemies fly in at random times, so the test waits up to 200 frames for one.
        Play p = new Play("titlesel").Run(1);
        GameObject e = null;
        for (int i = 0; i < 200 && e == null; i++) { p.Run(1); e = Play.Find("TitleSel_Enemy(Clone)"); }
        Assert.NotNull(e);
        p.Run(3);
        Vector3 w = e.transform.position;
        // Screen pixel = (world + (2, 1.2)) * 100, so world (0, 0) is pixel (200, 120).
        Input.PlanMouse(Host.frame, 0, (w.x + 2) * 100 + 1, (w.y + 1.2f) * 100, 1);
        p.Run(1);
        Assert.True(p.Has("SE play se25"));
        // One burst makes six pieces, and all are gone within 13 frames.
        Assert.Equal(6, System.Linq.Enumerable.Count(Host.AllObjects(), g => g.name == "TitleSel_Clash(Clone)"));
        p.Run(13);
        Assert.Null(Play.Find("TitleSel_Clash(Clone)"));

        // (100, 160) is Button_2's spot by the mapping in Click.
        Input.PlanMouse(Host.frame, 0, 100, 160, 1);
        p.Run(50);
        Assert.Equal("title", p.Scene);
    }

    [Fact]
    public void ArrowKeysMoveTheCursorAndReturnClicksUnderIt()
    {
        // These cursor fields are static and outlive earlier tests, so they are reset first.
        SelectCircleCtrl.cirx = 0; SelectCircleCtrl.ciry = 0; SelectCircleCtrl.cirf = false;
        // Left held 40 frames and up held 27, both from frame 2, move the cursor to about (-1.2,
        // 0.8). Return at frame 50 acts on what lies under it.
        Play p = new Play("titlesel", "2 hold LeftArrow 40\n2 hold UpArrow 27\n50 press Return\n").Run(45);
        Assert.True(SelectCircleCtrl.cirf);
        Assert.True(Play.Find("SelectCircle").GetComponent<SpriteRenderer>().enabled);
        Assert.InRange(SelectCircleCtrl.cirx, -1.3f, -1.1f);
        Assert.InRange(SelectCircleCtrl.ciry, 0.75f, 0.85f);
        p.Run(10);
        Assert.True(Play.Find("Menu_File").activeSelf);
    }

    [Fact]
    public void MapChangesCharactersLevelAndStageThenStarts()
    {
        // With cstage 2 the stage choice reaches stage 3 (index 2), as the log shows, and ends
        // back at 0.
        Game_WarpJudge.mychara = new int[] { 0, -1 }; Game_WarpJudge.level = 0; Game_WarpJudge.stage = 0; Game_WarpJudge.cstage = 2;
        Game_WarpJudge.goalf = new bool[8];
        Play p = new Play("map", Click(2, 0) + Click(3, 1) + Click(4, 3) + Click(5, 5) + Click(6, 5) + Click(7, 5) + Click(8, 2) + Click(9, 2)).Run(10);
        Assert.Equal(1, Game_WarpJudge.mychara[0]);
        Assert.Equal("map_chara_5", Play.Find("I_Button_1").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(0, Game_WarpJudge.stage);
        Assert.True(p.Has("text T_Title_6: ステージ3"));
        Assert.Equal(2, Game_WarpJudge.level);
        Assert.Equal("ハード", Play.Find("T_Title_4").GetComponent<Text>().text);

        // With all eight goals set the level choice reaches オワタ, which starts with 2 lives in
        // stock and life 5.
        Game_WarpJudge.goalf = new bool[] { true, true, true, true, true, true, true, true };
        Game_WarpJudge.level = 0;
        p = new Play("map", Click(2, 2) + Click(4, 6)).Run(3);
        Assert.Equal("オワタ", Play.Find("T_Title_4").GetComponent<Text>().text);
        p.Run(50);
        Assert.Equal(2, Game_WarpJudge.zanki);
        Assert.Equal(5, Game_WarpJudge.mylife[0]);
        Assert.True(p.Has("scene game"));

        // Button 7 leaves to the title.
        p = new Play("map", Click(2, 7)).Run(50);
        Assert.Equal("title", p.Scene);
    }

    [Fact]
    public void ClearSavesProgressAndOverResetsLives()
    {
        // Clearing stage index 2 on file 1 saves CStage 3 and goal bits 4 (1 << 2), and moves the
        // stage on to 3.
        Game_WarpJudge.stage = 2; Game_WarpJudge.cstage = 2; Game_WarpJudge.level = 2; Game_WarpJudge.filen = 1;
        Game_WarpJudge.goalf = new bool[8];
        Play p = new Play("clear", Click(2, 2)).Run(1);
        Assert.Equal("ステージ3クリア", Play.Find("T_Title_0").GetComponent<Text>().text);
        Assert.Equal(3, PlayerPrefs.GetInt("File_1_CStage"));
        Assert.Equal(4, PlayerPrefs.GetInt("File_1_Goal"));
        Assert.Equal(3, Game_WarpJudge.stage);
        Assert.True(p.Has("BGM play bgm12"));
        p.Run(50);
        Assert.Equal("map", p.Scene);

        // Clearing the last stage, index 7, sets cstage 8 (all cleared) and goes to the ending
        // instead of the map.
        Game_WarpJudge.stage = 7; Game_WarpJudge.cstage = 7; Game_WarpJudge.level = 0;
        p = new Play("clear", Click(2, 0)).Run(50);
        Assert.Equal(8, Game_WarpJudge.cstage);
        Assert.Equal("demo_0", p.Scene);

        // After game over on level 1, the stock is reset to 5 and the life of slot 1 to 8.
        Game_WarpJudge.level = 1; Game_WarpJudge.zanki = 0; Game_WarpJudge.mylife = new int[2];
        p = new Play("over", Click(2, 1)).Run(1);
        Assert.Equal(5, Game_WarpJudge.zanki);
        Assert.Equal(8, Game_WarpJudge.mylife[1]);
        Assert.True(p.Has("BGM play bgm13"));
        p.Run(50);
        Assert.Equal("title", p.Scene);
    }

    [Fact]
    public void StaffRollRunsFasterWhenHeldEndsAndReturnsToMap()
    {
        // The staff roll shows after 121 frames. Holding Space speeds it up, so 2400 frames reach
        // the end.
        Play p = new Play("demo_0").Run(121);
        Assert.Equal("スタッフ", Play.Find("Talk_Lines").GetComponent<Text>().text);
        Assert.True(p.Has("BGM play bgm10"));
        Input.PlanKey(Host.frame, KeyCode.Space, 2400);
        p.Run(2400);
        Assert.Contains("お\u3000し\u3000ま\u3000い", Play.Find("Talk_Lines").GetComponent<Text>().text);
        Assert.True(p.Has("製作・著作"));
        p.Run(10);
        // A key press after the end returns to the map.
        Input.PlanKey(Host.frame, KeyCode.Z, 1);
        p.Run(50);
        Assert.Equal("map", p.Scene);
    }
}
