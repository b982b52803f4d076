using UnityEngine;

/// <summary>
/// ステージとエリアのデータを読み込むクラスです。
/// <para>マップは上の行から一文字一チップ: . 空 # 地面 = すり抜け床 H はしご T はしごの上 B 壊れるブロック</para>
/// <para>&lt; &gt; コンベア G ボスの門（右端の列） S 自機の出現位置</para>
/// <para>敵は {列, 行(下から), 敵番号, 設定0, 設定1}。</para>
/// </summary>
public static class Game_StageInit
{
    public static int[] fld;  //チップ
    public static int[] fldhit;  //当たり判定
    public static int fldw, fldh;  //幅と高さ（チップ数）
    public static int[,] flden;  //敵の配置
    public static int fldenc;  //敵の数
    public static bool[] fldenf;  //出現中
    public static int[] fldenrc;  //再出現までの時間
    public static int autoscr = -1;  //自動スクロール（-1 なし）
    public static int bbg;  //遠景
    public static int lakeh = -1;  //湖面の高さ（負でなし）
    public static int fogn;  //霧
    public static int obgm;  //今のBGM
    public static int startx, starty;  //自機の出現位置（starty は上から）
    public static int areac;  //このステージのエリア数

    /// <summary>
    /// ステージ、エリア、BGM、遠景、湖面、霧、自動スクロール。
    /// </summary>
    class Area
    {
        public string[] map;
        public int[][] en;
        public int bgm, bbg, lakeh = -1, fogn, autoscr = -1;
    }

    static readonly Area[][] stages = new Area[][]
    {
        // ステージ1: 平原
        new Area[]
        {
            new Area
            {
                bgm = 1, bbg = 0,
                map = new string[]
                {
                    "................................................................",
                    "................................................................",
                    "................................................................",
                    "................................................................",
                    "................................................................",
                    "................................................................",
                    "................................................................",
                    "..............................T######...........................",
                    "..............................H.................................",
                    "..............................H.................................",
                    "............=====.............H.................................",
                    "........................BB....H.................................",
                    "..S...........................H.................................",
                    "####################...##################......#################",
                    "####################...##################......#################",
                },
                en = new int[][]
                {
                    new int[] { 16, 2, 0, 0, 0 },
                    new int[] { 26, 2, 1, 0, 0 },
                    new int[] { 14, 6, 2, 0, 0 },
                    new int[] { 36, 2, 3, 0, 0 },
                    new int[] { 34, 8, 25, 0, 0 },
                    new int[] { 44, 2, 24, 0, 0 },
                    new int[] { 52, 2, 4, 0, 0 },
                    new int[] { 58, 2, 5, 0, 0 },
                },
            },
            new Area
            {
                bgm = 7, bbg = 0,
                map = new string[]
                {
                    ".........................G",
                    ".........................G",
                    ".........................G",
                    ".........................G",
                    ".........................G",
                    ".........................G",
                    ".........................G",
                    ".........................G",
                    ".........................G",
                    ".........................G",
                    ".........................G",
                    ".........................G",
                    "..S......................G",
                    "##########################",
                    "##########################",
                },
                en = new int[][]
                {
                    new int[] { 18, 2, 26, 0, 0 },
                },
            },
        },
    };

    /// <summary>
    /// ステージ数。
    /// </summary>
    public static int StageCount()
    {
        return stages.Length;
    }

    /// <summary>
    /// stage の area を読み込みます。
    /// </summary>
    public static void Load(int stage, int area)
    {
        Area a = stages[Mathf.Min(stage, stages.Length - 1)][area];
        areac = stages[Mathf.Min(stage, stages.Length - 1)].Length;
        fldh = a.map.Length;
        fldw = a.map[0].Length;
        fld = new int[fldw * fldh];
        fldhit = new int[fldw * fldh];
        for (int y = 0; y < fldh; y++)
        {
            int r = fldh - 1 - y;
            for (int c = 0; c < fldw; c++)
            {
                int ch = 0, ht = 0;
                switch (a.map[y][c])
                {
                    case '#': ch = 1; ht = Game_SpHitBG.HIT_WALL; break;
                    case '=': ch = 2; ht = Game_SpHitBG.HIT_FLOOR; break;
                    case 'H': ch = 3; ht = Game_SpHitBG.HIT_LADDER; break;
                    case 'T': ch = 4; ht = Game_SpHitBG.HIT_LADDERTOP; break;
                    case '<': ch = 5; ht = Game_SpHitBG.HIT_CONVL; break;
                    case '>': ch = 6; ht = Game_SpHitBG.HIT_CONVR; break;
                    case 'B': ch = 152; ht = Game_SpHitBG.HIT_WALL; break;
                    case 'G': ch = 74; ht = Game_SpHitBG.HIT_WALL; break;
                    case 'S': startx = c; starty = y; break;
                }
                fld[r * fldw + c] = ch;
                fldhit[r * fldw + c] = ht;
            }
        }
        fldenc = a.en.Length;
        flden = new int[fldenc, 5];
        for (int i = 0; i < fldenc; i++)
        {
            for (int j = 0; j < 5; j++) flden[i, j] = a.en[i][j];
        }
        fldenf = new bool[fldenc];
        fldenrc = new int[fldenc];
        autoscr = a.autoscr;
        bbg = a.bbg;
        lakeh = a.lakeh;
        fogn = a.fogn;
        obgm = a.bgm;
    }
}
