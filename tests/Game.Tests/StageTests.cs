using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests
{
    static Play Game(string script = "", int level = 0)
    {
        Game_WarpJudge.stage = 0; Game_WarpJudge.area = -1; Game_WarpJudge.level = level; Game_WarpJudge.zanki = 3;
        Game_WarpJudge.mychara = new int[] { 0, -1 }; Game_WarpJudge.mylifem = new int[] { 12, 12 }; Game_WarpJudge.mylife = new int[] { 12, 12 };
        Game_WarpJudge.myskill = new int[2];
        Game_EnemyBorn.b_Chr.Clear(); Game_MyCtrl.b_Chr.Clear();
        return new Play("game", script);
    }

    static Game_MyCtrl P1 { get { return Play.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>(); } }
    static Game_EnemyCtrl[] Enemies(int num)
    {
        return Host.AllObjects().Select(g => g.GetComponent<Game_EnemyCtrl>()).Where(e => e != null && e.GetNum() == num).ToArray();
    }

    [Fact]
    public void EveryEnemyNumberRunsItsRoutine()
    {
        Play p = Game().Run(50);
        Game_EnemyBorn eb = Play.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
        for (int n = 0; n < 72; n++)
        {
            eb.DestroyEnemys();
            p.Run(1);
            Game_WarpJudge.mylife[0] = 12;
            GameObject parent = n >= 56 && n != 64 ? eb.EnemyBorn(-1, 0, 260, 60, new GameObject[2], new float[2]) : P1.gameObject;
            eb.EnemyBorn(-1, n, 150, 60, new GameObject[2] { parent, null }, new float[3] { 0, 2, 2 });
            try { p.Run(90); } catch (System.Exception e) { throw new System.Exception("enemy " + n, e); }
        }
    }
}
