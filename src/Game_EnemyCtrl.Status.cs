using UnityEngine;

/// <summary>
/// 敵の挙動・体力を制御するためのクラスです。
/// <para> </para>
/// </summary>
public partial class Game_EnemyCtrl : MonoBehaviour
{
    // ********************
    // 各種パラメータを入れる
    // ********************

    /// <summary>
    /// 敵のID。
    /// </summary>
    int enid;

    /// <summary>
    /// 敵の種族番号。
    /// </summary>
    int enn;

    /// <summary>
    /// 敵へ当たり判定が発生したかどうか。
    /// <para>[0]はjudgef、[1]はequalpattf（0x10-0x17限定）に適応。</para>
    /// </summary>
    int[] enhitt = new int[2];

    /// <summary>
    /// 敵へ当たり判定が発生したかどうか。webページのみ。
    /// <para>judgefに適応。</para>
    /// </summary>
    bool enhitb;

    /// <summary>
    /// 敵のx座標。
    /// </summary>
    float enx;

    /// <summary>
    /// 敵のy座標。
    /// </summary>
    float eny;

    /// <summary>
    /// 敵のx方向ベクトル。
    /// </summary>
    float envx;

    /// <summary>
    /// 敵のy方向ベクトル。
    /// </summary>
    float envy;

    /// <summary>
    /// 命中時に合わせるべき敵のx方向ベクトル。
    /// </summary>
    float encvx;

    /// <summary>
    /// 命中時に合わせるべき敵のy方向ベクトル。
    /// </summary>
    float encvy;

    /// <summary>
    /// 死亡フラグ。trueで死亡。
    /// </summary>
    bool endie;

    /// <summary>
    /// 残タイマー(ms)。
    /// </summary>
    int ent;

    /// <summary>
    /// まともな無敵判定をしているかどうか。（1P盾ぼうぎょ）
    /// </summary>
    bool eng;

    /// <summary>
    /// 敵の体力値。
    /// <para>初期値:通常敵1, 通常秘宝2, 固有秘宝3以上。</para>
    /// </summary>
    int enlife;

    /// <summary>
    /// 敵が受けるべき与ダメージ値。（化け狐の刃・1P魔弾）
    /// </summary>
    int endam;

    /// <summary>
    /// 敵の受ける攻撃への無敵カウンタ。（2P盾ぼうぎょ）
    /// <para>十分な値の時、1P盾ぼうぎょの無敵判定を受け付けない。</para>
    /// <para>それ以上の値の時、全ての無敵判定を受け付けない。（2P体当たりなど）</para>
    /// </summary>
    int enmutd;

    /// <summary>
    /// 敵が攻撃を消せなくなるカウンタ。（オールドバイパー）
    /// </summary>
    int enmutg;

    /// <summary>
    /// 本体から子機への攻撃無効時間。（メイズの昇降床）
    /// </summary>
    int[] enmuta = new int[32];

    /// <summary>
    /// 昇降床。（メイズの昇降床）
    /// </summary>
    GameObject enlift;

    /// <summary>
    /// ベクトルの回転角度。
    /// <para>敵の回転(移動1),ベクトルのズレ(搭載5)などに使われる。</para>
    /// </summary>
    float[] ena = new float[5];

    /// <summary>
    /// 親に一度だけ受け渡す情報。
    /// </summary>
    int[] anit = new int[1];

    /// <summary>
    /// 生成親。
    /// </summary>
    GameObject[] enp;

    /// <summary>
    /// 背景地形判定用。
    /// <para>[0]... x座標。</para>
    /// <para>[1]... y座標。</para>
    /// <para>[2]... 高さ。</para>
    /// <para>[3]... 幅。</para>
    /// </summary>
    float[] bghx = new float[9];

    /// <summary>
    /// 背景地形判定用。
    /// <para>[0]... x座標。</para>
    /// <para>[1]... y座標。</para>
    /// <para>[2]... 高さ。</para>
    /// <para>[3]... 幅。</para>
    /// </summary>
    float[] bghy = new float[9];

    /// <summary>
    /// 他の敵や、自機の攻撃との判定用。移動中に一部が変動します。
    /// <para>[0]... x座標。</para>
    /// <para>[1]... y座標。</para>
    /// <para>[2]... 高さ。</para>
    /// <para>[3]... 幅。</para>
    /// </summary>
    float px;
    float py;
    float w;
    float h;

    /// <summary>
    /// 簡易削除フラグ。trueで削除された。
    /// </summary>
    bool destroyf;

    /// <summary>
    /// スペシャルヒット判定（主にBehindGeter）用のクラス。
    /// <para>カメレオンヘルやライトニングもどきのSHB情報を参照している挙動をさせない限り目立った変化は起こらない。</para>
    /// </summary>
    Game_SpHitBG SHB;

    // ***************************
    // スクリプト外への情報受け渡し
    // ***************************

    // (実体にのみ実行されるメソッド)

    /// <summary>
    /// 敵のIDを取得して、このスクリプトに代入します。
    /// </summary>
    /// <param name="val">ベースプレハブの子に対して与えられるパラメータ。FieldDataによるもの。</param>
    public void SetID(int val)
    {
        this.enid = val;
    }

    /// <summary>
    /// 敵の種族番号を取得して、このスクリプトに代入します。
    /// </summary>
    /// <param name="val">ベースプレハブの子に対して与えられるパラメータ。FieldDataによるもの。</param>
    public void SetNum(int val)
    {
        this.enn = val;
    }

    // (実体・複製に共通して実行するメソッド)

    /// <summary>
    /// 敵の非判定管理[2]を取得して、このスクリプトに代入します。
    /// </summary>
    /// <param name="val">
    /// [0]はjudgef、[1]はequalpattf（0x10-0x17限定）に適応。
    /// </param>
    public void SetHitType(int pt, int val)
    {
        // pt must be 0 or 1, the size of enhitt.
        this.enhitt[pt] = val;
    }

    /// <summary>
    /// 敵へ当たり判定が発生したかどうか。webページのみ。
    /// <para>judgefに適応。</para>
    /// </summary>
    public void SetHitB(bool val)
    {
        this.enhitb = val;
    }

    /// <summary>
    /// 敵の座標を取得して、このスクリプトに代入します。
    /// </summary>
    public void SetPos(Vector2 val)
    {
        this.enx = val.x;
        this.eny = val.y;
    }

    /// <summary>
    /// 敵のベクトルを取得して、このスクリプトに代入します。
    /// </summary>
    public void SetVec(Vector2 val)
    {
        this.envx = val.x;
        this.envy = val.y;
    }

    /// <summary>
    /// 敵の命中時に合わせるべきベクトルを取得して、このスクリプトに代入します。
    /// </summary>
    public void SetCVec(Vector2 val)
    {
        this.encvx = val.x;
        this.encvy = val.y;
    }

    /// <summary>
    /// 死亡フラグを取得して、このスクリプトに代入します。
    /// </summary>
    public void SetDie(bool val)
    {
        this.endie = val;
    }

    /// <summary>
    /// 残タイマー(ms)を取得して、このスクリプトに代入します。
    /// </summary>
    public void SetTimer(int val)
    {
        this.ent = val;
    }

    /// <summary>
    /// ベクトルの回転角度を取得して、このスクリプトに代入します。
    /// </summary>
    public void SetAct(int pt, float val)
    {
        // pt must be 0 to 4, the size of ena.
        this.ena[pt] = val;
    }

    /// <summary>
    /// まともな無敵判定をしているかどうか。
    /// </summary>
    public void SetGuard(bool val)
    {
        this.eng = val;
    }

    /// <summary>
    /// 敵の体力値を取得して、このスクリプトに代入します。
    /// </summary>
    public void SetLife(int val)
    {
        this.enlife = val;
    }

    /// <summary>
    /// 敵が受けるべき与ダメージ値を取得して、このスクリプトに代入します。
    /// </summary>
    public void SetDamage(int val)
    {
        this.endam = val;
    }

    /// <summary>
    /// 敵の受ける攻撃への無敵カウンタを取得して、このスクリプトに代入します。
    /// </summary>
    public void SetMuteki(int val)
    {
        this.enmutd = val;
    }

    /// <summary>
    /// 敵が攻撃を消せなくなるカウンタを取得して、このスクリプトに代入します。
    /// </summary>
    public void SetMutekiG(int val)
    {
        this.enmutg = val;
    }

    /// <summary>
    /// 本体から子機への攻撃無効時間を取得して、このスクリプトに代入します。
    /// </summary>
    public void SetMutekiA(int pt, int val)
    {
        // pt must be 0 to 31, the size of enmuta.
        this.enmuta[pt] = val;
    }

    /// <summary>
    /// 昇降床を取得して、このスクリプトに代入します。
    /// </summary>
    public void SetLift(GameObject val)
    {
        this.enlift = val;
    }

    /// <summary>
    /// 生成親を取得して、このスクリプトに代入します。
    /// </summary>
    public void SetParent(int pt, GameObject val)
    {
        this.enp[pt] = val;
    }

    /// <summary>
    /// 敵のIDを探して、このスクリプトから出力します。
    /// </summary>
    public int GetID()
    {
        return this.enid;
    }

    /// <summary>
    /// 敵の種族番号を探して、このスクリプトから出力します。
    /// </summary>
    public int GetNum()
    {
        return this.enn;
    }

    /// <summary>
    /// 敵の非判定管理[2]を探して、このスクリプトから出力します。
    /// </summary>
    public int GetHitType(int pt)
    {
        return this.enhitt[pt];
    }

    /// <summary>
    /// 敵へ当たり判定が発生したかどうか。webのみ。
    /// <para>judgefに適応。</para>
    /// </summary>
    public bool GetHitB()
    {
        return this.enhitb;
    }

    /// <summary>
    /// 敵の座標を探して、このスクリプトから出力します。
    /// </summary>
    public Vector2 GetPos()
    {
        return new Vector2(this.enx, this.eny);
    }

    /// <summary>
    /// 敵のベクトルを探して、このスクリプトから出力します。
    /// </summary>
    public Vector2 GetVec()
    {
        return new Vector2(this.envx, this.envy);
    }

    /// <summary>
    /// 敵の命中時に合わせるべきベクトルを探して、このスクリプトから出力します。
    /// </summary>
    public Vector2 GetCVec()
    {
        return new Vector2(this.encvx, this.encvy);
    }

    /// <summary>
    /// 死亡フラグを探して、このスクリプトから出力します。
    /// </summary>
    public bool GetDie()
    {
        return this.endie;
    }

    /// <summary>
    /// 残タイマー(ms)を探して、このスクリプトから出力します。
    /// </summary>
    public int GetTimer()
    {
        return this.ent;
    }

    /// <summary>
    /// ベクトルの回転角度を探して、このスクリプトから出力します。
    /// </summary>
    public float GetAct(int pt)
    {
        return this.ena[pt];
    }

    /// <summary>
    /// まともな無敵判定をしているかどうか。
    /// </summary>
    public bool GetGuard()
    {
        return this.eng;
    }

    /// <summary>
    /// 敵の体力値を探して、このスクリプトから出力します。
    /// </summary>
    public int GetLife()
    {
        return this.enlife;
    }

    /// <summary>
    ///敵が受けるべき与ダメージ値を探して、このスクリプトから出力します。
    /// </summary>
    public int GetDamage()
    {
        return this.endam;
    }

    /// <summary>
    /// 敵の受ける攻撃への無敵カウンタを探して、このスクリプトから出力します。
    /// </summary>
    public int GetMuteki()
    {
        return this.enmutd;
    }

    /// <summary>
    /// 敵が攻撃を消せなくなるカウンタを探して、このスクリプトから出力します。
    /// </summary>
    public int GetMutekiG()
    {
        return this.enmutg;
    }

    /// <summary>
    /// 本体から子機への攻撃無効時間を探して、このスクリプトから出力します。
    /// </summary>
    public int GetMutekiA(int pt)
    {
        return this.enmuta[pt];
    }

    /// <summary>
    /// 昇降床を探して、このスクリプトから出力します。
    /// </summary>
    public GameObject GetLift()
    {
        return this.enlift;
    }

    /// <summary>
    /// 生成親を探して、このスクリプトから出力します。
    /// </summary>
    public GameObject GetParent(int pt)
    {
        return this.enp[pt];
    }

    /// <summary>
    /// ブロック用の座標を探して、このスクリプトから出力します。
    /// </summary>
    public float GetColP(int pt)
    {
        // Index 0 gives px, 1 py, 2 w and 3 h; any other index returns 0.
        switch(pt)
        {
            case 0: { return this.px; }
            case 1: { return this.py; }
            case 2: { return this.w; }
            case 3: { return this.h; }
        }
        return 0;
    }

    /// <summary>
    /// スペシャルヒット判定（主にBehindGeter）用のクラスを取得。
    /// <para>カメレオンヘルやライトニングもどきのSHB情報を参照している挙動をさせない限り目立った変化は起こらない。</para>
    /// </summary>
    public Game_SpHitBG GetSHB()
    {
        return this.SHB;
    }

    /// <summary>
    /// 昇降床が止まって踏める縦座標を返します。
    /// </summary>
    public float GetLiftHeight()
    {
        // Returns the mean of bghy[0] and bghy[1]: -16 and -14 give -15.
        return (this.bghy[0] + this.bghy[1]) / 2f;
    }

    // ***********************************
    // 敵を削除する時、破壊演出を行うかどうか
    // ***********************************

    /// <summary>
    /// beatf -> 撃破扱いにして、再出現を抑制します。<para> / </para>
    /// !beatf -> 再出現を抑制しません。
    /// </summary>
    /// <param name="beatf"></param>
    public void DestroyEnemy(bool beatf)
    {
        // Clears the static boss reference before the object goes, so it never points at a
        // destroyed enemy.
        if(Game_WarpJudge.bossob == this.gameObject)
        {
            Game_WarpJudge.bossob = null;
        }

        // An enid of -1 has no slot in fldenf or fldenrc, so only enemies with an id update those
        // tables.
        if (this.enid != -1)
        {
            // The slot is freed whether or not the enemy counts as beaten.
            Game_StageInit.fldenf[this.enid] = false;
            if(beatf == true)
            {
                // The exemption needs both species 1 and ena[0] equal to 2.
                if (this.enn != 1 || this.ena[0] != 2) // 風華炎雷が敵を倒しても、再出現の抑制を行わない。
                {
                    // 3600 and 900 are the 60 and 15 seconds in the notes, at 60 counts per
                    // second.
                    if (this.enn == 20)
                    {
                        // ヒトダマ(赤)に限り、60秒再出現を抑制
                        Game_StageInit.fldenrc[this.enid] = 3600;
                    }
                    else
                    {
                        // 通常敵は15秒再出現を抑制
                        Game_StageInit.fldenrc[this.enid] = 900;
                    }
                }
            }
        }
        // Floor of ena[0] / 16 selects the myshotc slot. Game_MyCtrl packs myid * 16 + myatid for
        // types 40 and 44, so a value of 21 gives slot 1. Mathf.Max stops the count going below 0
        // if it is already empty.
        if(this.enn == 40 || this.enn == 44)
        {
            // カメレオンヘル・ライトニングもどきは、使用自機がFlagで管理されている。
            Game_EnemyBorn.myshotc[Mathf.FloorToInt(this.ena[0] / 16f)] = Mathf.Max(Game_EnemyBorn.myshotc[Mathf.FloorToInt(this.ena[0] / 16f)] - 1, 0);
        }
        // Destroy takes effect after the current frame, so destroyf lets other code running this
        // frame see the removal.
        destroyf = true;
        Destroy(gameObject);
        return;
    }
}
