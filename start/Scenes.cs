/*
 * Builds each menu, title and ending scene for the host from named objects with sprites,
 * colliders, text and script components, matching the names, tags and layers that the scripts look
 * up. Register maps scene and prefab names to builder methods, and small helpers do the
 * construction. Common gives every scene the fade overlay and creates the shared sound manager
 * only when none exists.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ホストの役目: 各シーンとプレハブのオブジェクトを、スクリプトが探す名前・タグ・レイヤー・コライダー・
/// インスペクタの値で組み立てます。絵と音は空の仮素材です。
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Touch buttons use TouchLayer + 0 to 7, which covers layers 10 to 17.
    /// </summary>
    public const int ButtonLayer = 8, TitleEnemyLayer = 9, TouchLayer = 10;

    public static void Register()
    {
        Host.RegisterScene("rogo", Rogo);
        Host.RegisterScene("title", Title);
        Host.RegisterScene("titlesel", TitleSel);
        Host.RegisterScene("map", Map);
        // clear and over share one builder.
        Host.RegisterScene("clear", Over);
        Host.RegisterScene("over", Over);
        Host.RegisterScene("demo_0", Staff);
        Host.RegisterPrefab("Prefabs/TitleSel_Enemy", TitleSelEnemy);
        Host.RegisterPrefab("Prefabs/TitleSel_Clash", TitleSelClash);
        RegisterGame();
    }

    static partial void RegisterGame();

    // ---- 部品 ----

    public static GameObject Obj(string name, float x, float y, Transform parent = null, string tag = "Untagged", int layer = 0)
    {
        GameObject g = new GameObject(name);
        g.tag = tag; g.layer = layer;
        // A parented object gets unit local scale, and then its world position is set, so x and y
        // stay in world units even under a scaled parent.
        if (parent != null) { g.transform.parent = parent; g.transform.localScale = new Vector3(1, 1, 1); }
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    public static Sprite[] Sheet(string name, int n)
    {
        Sprite[] s = new Sprite[n];
        // Sprites are named name_i, so Sheet("rogo", 3) yields rogo_0, rogo_1 and rogo_2.
        for (int i = 0; i < n; i++) s[i] = new Sprite(name + "_" + i);
        return s;
    }

    static SpriteRenderer Spr(GameObject g, string sprite = null)
    {
        SpriteRenderer sr = g.AddComponent<SpriteRenderer>();
        if (sprite != null) sr.sprite = new Sprite(sprite);
        return sr;
    }

    static Text Txt(string name, float x, float y, Transform parent = null)
    {
        return Obj(name, x, y, parent).AddComponent<Text>();
    }

    public static BoxCollider2D Box(GameObject g, float w, float h, float ox = 0, float oy = 0)
    {
        BoxCollider2D b = g.AddComponent<BoxCollider2D>();
        b.size = new Vector2(w, h); b.offset = new Vector2(ox, oy);
        return b;
    }

    /// <summary>
    /// メニューのボタン: Button_k は左右二列、上から。k の画面ピクセルは ((k%2)*200+100, 200-(k/2)*40)。
    /// </summary>
    public static GameObject Button(Transform parent, int k)
    {
        // Two columns at world x -1 and 1, with rows 0.4 apart going down from y 0.8. At 100
        // pixels per unit around a (200, 120) centre this matches the pixel formula: k = 3 gives
        // world (1, 0.4) and pixel (300, 160).
        GameObject g = Obj("Button_" + k, (k % 2) * 2f - 1f, 0.8f - (k / 2) * 0.4f, parent, "Button_" + k, ButtonLayer);
        Spr(g, "button");
        Box(g, 1.6f, 0.3f);
        return g;
    }

    static GameObject Menu(string name, params int[] buttons)
    {
        GameObject m = Obj(name, 0, 0);
        // Button numbers are given per menu, and a menu may have none, as Menu_KConfiging does.
        foreach (int k in buttons) Button(m.transform, k);
        return m;
    }

    static void Common()
    {
        // The sound manager is created only when absent, because the game scene keeps it across
        // loads with DontDestroyOnLoad.
        if (GameObject.Find("SoundManager") == null)
        {
            GameObject g = Obj("SoundManager", 0, 0);
            SoundManager sm = g.AddComponent<SoundManager>();
            sm.bgmtrack = new AudioClip[16];
            sm.bgmloopf = new bool[16];
            // Tracks 12 and 13 are the only ones that do not loop.
            for (int i = 0; i < 16; i++) { sm.bgmtrack[i] = new AudioClip("bgm" + i.ToString("D2")); sm.bgmloopf[i] = i != 12 && i != 13; }
            sm.setrack = new AudioClip[58];
            for (int i = 0; i < 58; i++) sm.setrack[i] = new AudioClip("se" + i.ToString("D2"));
            sm.bgmSource = Obj("BGM", 0, 0, g.transform).AddComponent<AudioSource>();
            sm.seSource = Obj("SE", 0, 0, g.transform).AddComponent<AudioSource>();
        }
        GameObject f = Obj("Fade", 0, 0);
        Spr(f, "fade").size = new Vector2(400, 240);
        f.AddComponent<FadeChange>();
    }

    static void Cursor()
    {
        GameObject c = Obj("SelectCircle", 0, 0);
        Spr(c);
        c.AddComponent<SelectCircleCtrl>().Chr = Sheet("circle", 3);
    }

    /// <summary>
    /// This is the bit mask for one layer, so layer 8 gives 256.
    /// </summary>
    static LayerMask Mask(int layer) { return 1 << layer; }

    // ---- シーン ----

    static void Rogo()
    {
        Common();
        Spr(Obj("rogo", 0, 0), "rogo");
        Obj("RogoTimer", 0, 0).AddComponent<RogoTimer>().Chr = Sheet("rogo", 12);
    }

    static void Title()
    {
        Common();
        Spr(Obj("backg", 0, 0), "title_back");
        Txt("T_Press", 0, -0.4f);
        Txt("T_Copyright", 0, -1.1f);
        string[] names = { "Mona", "Giko", "Moraler", "Ci" };
        // The character sprites use the even frames title_chara_0, 2, 4 and 6, placed 0.8 apart
        // starting at x -1.2.
        for (int i = 0; i < 4; i++) Spr(Obj(names[i], -1.2f + i * 0.8f, -0.8f), "title_chara_" + i * 2);
        Obj("Title", 0, 0).AddComponent<Title_ButtonCtrl>().Chr = Sheet("title_chara", 8);
        GameObject link = Obj("PrivacyLink", 1.6f, -1.0f);
        Spr(link, "privacy");
        Box(link, 0.7f, 0.3f);
        link.AddComponent<Title_PrivacyLink>();
    }

    static void TitleSel()
    {
        Common();
        GameObject bg = Obj("TitleSel_BG", -2f, -1.2f);
        Spr(bg, "titlesel_back");
        TitleSel_ButtonCtrl bc = bg.AddComponent<TitleSel_ButtonCtrl>();
        bc.grapChr = Sheet("titlesel_grap", 5);
        bc.ckLM = Mask(ButtonLayer);
        GameObject main = Menu("Menu_Main", 0, 1, 2);
        Spr(Obj("Menu_G", 0, 0.6f, Obj("Menu_B", 0, 0.6f, main.transform).transform), "titlesel_grap_0");
        GameObject file = Menu("Menu_File", 0, 1, 2, 3, 4, 5, 6, 7, 8);
        Transform canvas = Obj("Menu_Canvas", 0, 0, file.transform).transform;
        // Only even i get text, giving T_Button_0, 2, 4 and 6. They all sit in the left column at
        // x -1, since i % 2 is 0, at y 0.8, 0.4, 0 and -0.4.
        for (int i = 0; i < 8; i += 2) Txt("T_Button_" + i, (i % 2) * 2f - 1f, 0.8f - (i / 2) * 0.4f, canvas);
        Menu("Menu_Option_A", 0, 1, 2, 3);
        Menu("Menu_Option_P", 0, 1, 2, 3);
        Menu("Menu_KConfig", 0, 1, 2, 3, 4, 5);
        // Both key config menus hold a child named T_Title_0.
        Txt("T_Title_0", 0, 1.0f, Menu("Menu_KConfigQ", 0, 1).transform);
        Txt("T_Title_0", 0, 1.0f, Menu("Menu_KConfiging").transform);
        Menu("Menu_Volume", 0, 1, 2, 3, 4, 5, 6, 7, 8);
        GameObject st = Menu("Menu_STest", 0, 1, 2, 3, 4, 5, 6);
        Txt("T_Title_1", 0, 1.0f, st.transform);
        Txt("T_Title_3", 0, 0.6f, st.transform);
        Cursor();
    }

    static GameObject TitleSelEnemy()
    {
        GameObject g = Obj("TitleSel_Enemy", 0, 0, null, "Untagged", TitleEnemyLayer);
        Spr(g);
        Box(g, 0.3f, 0.3f);
        TitleSel_EnemyCtrl e = g.AddComponent<TitleSel_EnemyCtrl>();
        e.Chr = Sheet("titlesel_enemy", 4);
        // Two masks: buttons first, then the title enemy layer.
        e.ckLM = new LayerMask[] { Mask(ButtonLayer), Mask(TitleEnemyLayer) };
        return g;
    }

    static GameObject TitleSelClash()
    {
        GameObject g = Obj("TitleSel_Clash", 0, 0);
        Spr(g);
        g.AddComponent<TitleSel_ClashCtrl>().Chr = Sheet("titlesel_clash", 6);
        return g;
    }

    static void Map()
    {
        Common();
        GameObject bg = Obj("Map_BG", 0, 0);
        Spr(bg);
        Map_ButtonCtrl mc = bg.AddComponent<Map_ButtonCtrl>();
        mc.charaChr = Sheet("map_chara", 9);
        mc.backChr = Sheet("map_back", 8);
        mc.ckLM = Mask(ButtonLayer);
        // Menu_P はマウス・キー用、Menu_A はタッチ用
        foreach (string m in new[] { "Menu_P", "Menu_A" })
        {
            // Menu_P and Menu_A get the same eight buttons, plus a Menu_T child holding two image
            // buttons in the top row.
            GameObject menu = Menu(m, 0, 1, 2, 3, 4, 5, 6, 7);
            Transform t = Obj("Menu_T", 0, 0, menu.transform).transform;
            for (int i = 0; i < 2; i++) Spr(Obj("I_Button_" + i, i * 2f - 1f, 0.8f, t));
        }
        Txt("T_Title_4", 0, 0.4f);
        Txt("T_Title_6", 0, 0.0f);
        Cursor();
    }

    static void Over()
    {
        Common();
        GameObject bg = Obj("Over_BG", 0, 0);
        Spr(bg);
        Over_ButtonCtrl oc = bg.AddComponent<Over_ButtonCtrl>();
        oc.backChr = Sheet("over_back", 8);
        oc.ckLM = Mask(ButtonLayer);
        Menu("Menu", 0, 1, 2);
        Txt("T_Title_0", 0, 1.0f);
        Cursor();
    }

    static void Staff()
    {
        Common();
        Spr(Obj("backg", 0, 0), "staff_back");
        Spr(Obj("Onigiri", 0, -0.6f));
        Txt("Talk_Lines", 0, 0.4f);
        GameObject g = Obj("Staff", -2f, -1.2f);
        Spr(g, "staff_ground");
        g.AddComponent<Staff_ButtonCtrl>().Chr = Sheet("onigiri", 3);
    }
}
