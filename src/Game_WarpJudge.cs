using UnityEngine;

/// <summary>
/// ゲーム全体の進行状態（レベル、ステージ、自機、残機など）を保持するクラスです。
/// </summary>
public class Game_WarpJudge : MonoBehaviour
{
    public static int level;  //0:イージー 1:ノーマル 2:ハード 3:オワタ
    public static int stage;  //ステージ 0..7
    public static int cstage;  //クリアしたステージ数（8で全クリア）
    public static int area = -1;  //エリア（-1はステージの始め）
    public static bool[] goalf = new bool[8];  //ハードでクリアしたステージ
    public static int filen;  //セーブファイル番号
    public static int[] mychara = new int[2] { 0, -1 };  //自機のキャラ（-1は2Pなし）
    public static int[] mylife = new int[2] { 12, 12 };
    public static int[] mylifem = new int[2] { 12, 12 };
    public static int[] myskill = new int[2];
    public static int[,] myskillm = new int[2, 4];
    public static int zanki = 7;  //残機
}
