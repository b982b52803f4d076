/*
 * Builds the game scene and its player and enemy prefabs for the host from placeholder sprites and
 * named objects. RegisterGame expands the gchara list into one flat sprite array in list order and
 * registers it along with the scene and prefabs. Game then adds the common fade and sound objects,
 * the background layers, and BGParent_Main carrying the tile drawer, scroller and game state
 * script. It also adds the enemy parent, eight touch buttons, the pause display, the gauges and
 * the faces.
 */
using UnityEngine;

/// <summary>
/// 試合画面 "game" とそのプレハブ、仮の絵（Images/gchara）。
/// </summary>
public static partial class Scenes
{
    // 名前と枚数（Game_EnemyBorn.Awake と Game_MyCtrl.SetChara が引く分）
    static readonly string gchara =
        "en00:10 en01:6 en02:6 en03:5 en04:7 en05:13 en06:8 en07:10 en08:14 en09:8 en10:8 en11:20 en12:17 en13:3 " +
        "en14:6 en15:6 en16:5 en17:12 en18:4 en19:11 en20:2 en21:10 en22:84 en24:5 en25:10 " +
        "bo00:23 bo01:16 bo02:36 bo03:4 bo04:27 bo05:24 bo06:22 bo07:12 bo08:5 bo09:13 " +
        "ef00:66 ef01:6 ef02:4 ef04:26 pl00:66 pl01:77 pl02:71 pl03:65 pl04:66 pl05:77 pl06:71 pl07:65";

    static partial void RegisterGame()
    {
        System.Collections.Generic.List<Sprite> all = new System.Collections.Generic.List<Sprite>();
        foreach (string e in gchara.Split(' '))
        {
            string[] kv = e.Split(':');
            // int.Parse throws on a malformed count.
            all.AddRange(Sheet(kv[0], int.Parse(kv[1])));
        }
        // ef03 is added as a single sprite at the very end, after all the sheets.
        all.Add(new Sprite("ef03"));
        Host.RegisterSprites("Images/gchara", all.ToArray());
        Host.RegisterScene("game", Game);
        Host.RegisterPrefab("Prefabs/My_1P", () => Player(1));
        Host.RegisterPrefab("Prefabs/My_2P", () => Player(2));
        Host.RegisterPrefab("Prefabs/Enemy", Enemy);
    }

    static GameObject Player(int p)
    {
        // The tag is 1P or 2P. The 16 by 24 box sits 4 field pixels below the centre, and the 0.01
        // scale turns it into world size.
        GameObject g = Obj("My_" + p + "P", 0, 0, null, p + "P");
        g.transform.localScale = new Vector3(0.01f, 0.01f, 1);
        Spr(g);
        Box(g, 16, 24, 0, -4);
        g.AddComponent<Game_MyCtrl>();
        GameObject lc = Obj("LiftCol", 0, 0, g.transform, "LiftCol_" + p);
        Box(lc, 16, 1);
        return g;
    }

    static GameObject Enemy()
    {
        GameObject g = Obj("Enemy", 0, 0, null, "Enemy");
        g.transform.localScale = new Vector3(0.01f, 0.01f, 1);
        Spr(g);
        // This is the same 16 by 28 box at offset -2 that EBorn uses as its default.
        Box(g, 16, 28, 0, -2);
        g.AddComponent<Game_EnemyCtrl>();
        Box(Obj("LiftCol", 0, 0, g.transform, "LiftCol_E"), 16, 1);
        return g;
    }

    static void Game()
    {
        Common();
        Spr(Obj("backg", -2f, -1.2f), "backg");
        Spr(Obj("Lake", -2f, -1.2f), "lake");
        Spr(Obj("Fog", 3f, -1.2f), "fog");
        GameObject bg = Obj("BGParent_Main", 0, 0);
        BGParent bgp = bg.AddComponent<BGParent>();
        bgp.chipChr = Sheet("chip", 160);
        bgp.bbgChr = Sheet("backg", 10);
        bg.AddComponent<Game_FieldScrl>();
        // Game_WarpJudge shares this object with BGParent and Game_FieldScrl, which its
        // GetComponent calls rely on.
        bg.AddComponent<Game_WarpJudge>().faceChr = Sheet("face", 4);
        Obj("EnemyParent", 0, 0).AddComponent<Game_EnemyBorn>();

        // タッチ用の8ボタン: ↑ ↓ ← → 跳 攻 技 停止
        float[,] tb = { { -1.6f, -0.5f }, { -1.6f, -1.0f }, { -1.85f, -0.75f }, { -1.35f, -0.75f }, { 1.8f, -0.9f }, { 1.4f, -0.9f }, { 1.0f, -0.9f }, { 1.8f, 1.0f } };
        GameObject gb = Obj("GetButton", 0, 0);
        Game_GetButton gbc = gb.AddComponent<Game_GetButton>();
        gbc.ckLM = new LayerMask[8];
        for (int i = 0; i < 8; i++)
        {
            // Each touch button gets its own layer, TouchLayer + i, so mask i picks out only that
            // button's collider.
            GameObject t = Obj("Touch_" + i, tb[i, 0], tb[i, 1], gb.transform, "Untagged", TouchLayer + i);
            Spr(t, "touch_" + i);
            Box(t, 0.24f, 0.24f);
            gbc.ckLM[i] = Mask(TouchLayer + i);
        }
        GameObject pause = Obj("Pause", 0, 0);
        Spr(pause, "pause");
        pause.AddComponent<Game_PauseDraw>();

        // ゲージと顔
        string[] gn = { "Guage_Life_1P", "Guage_Life_2P", "Guage_Skill_1P", "Guage_Skill_2P", "Guage_Boss" };
        float[,] gp = { { -1.5f, 1.1f }, { 0.5f, 1.1f }, { -1.5f, 1.04f }, { 0.5f, 1.04f }, { -0.3f, -1.1f } };
        for (int i = 0; i < 5; i++) Spr(Obj(gn[i], gp[i, 0], gp[i, 1]), "guage");
        Spr(Obj("Face_1P", -1.8f, 1.05f));
        Spr(Obj("Face_2P", 0.2f, 1.05f));
    }
}
