/*
 * Runs one step of the fourth boss: the call where ent is 0 sets health by Game_WarpJudge.level,
 * registers the boss through bgWJ.OnBoss and starts state 0. Each live call then picks a sprite
 * from the current state and a turn counter, advances a state machine held in ena[1] (state) and
 * ena[2] (countdown), applies gravity and resolves movement through SHB. The animation pass runs
 * before the motion pass, so each sprite reflects the state and timer left by the previous call.
 * States run 0 → 1 → 2, 3 or 4 → 0, with 2 ending in 3 or 4; at level 2 or more, state 0 may lead
 * to 5, then 6, then back to 0. A dead boss shows frame 0 and hands control to DeadBoss.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour
{
    /// <summary>
    /// Reads and writes the shared enemy fields: ena[1] is the state number, ena[2] its countdown,
    /// anit[0..3] are per-state animation counters, anic is the chosen frame code, encvx/encvy the
    /// velocity kept between calls.
    /// </summary>
    void Boss_4()
    {
        // Only states 4 and 6 use i, to hold the aim direction of a fired shot.
        int i = 0;
        // Setup runs only when ent is 0. A level outside 0 to 3 matches no case and leaves enlife
        // unchanged.
        if (ent == 0)
        {
            switch (Game_WarpJudge.level)
            {
                case 0:
                    enlife = 120;
                    break;
                case 1:
                    enlife = 160;
                    break;
                case 2:
                case 3:
                    enlife = 200;
                    break;
            }
            // OnBoss is called after enlife is chosen, so it receives the level-adjusted starting
            // health.
            bgWJ.OnBoss(4, gameObject, enlife);
            encvx = 0; encvy = 0;
            // State 0 with a countdown of 20 means the first move decision comes after 20 calls.
            ena[1] = 0; ena[2] = 20;
        }
        // The displacement is cleared each call, so SpHitBG gets only this call's velocity and no
        // movement carries over from the last call.
        envx = 0; envy = 0;

        if (!endie)
        {
            // anit[0] is a turn counter from 0 to 7: it steps by one per call toward 7 when the
            // facing target is to the right (or velocity is not negative) and toward 0 otherwise.
            // The values 1 to 6 show turning frame 2, and 0 or 7 show the frame for the current
            // state.
            switch ((int)ena[1])
            { //アニメーションチェンジ
                case 0:
                    // A value of -1 (set by no shown code) snaps the counter straight to 7 or 0,
                    // so no turning frames play.
                    if (anit[0] == -1)
                    {
                        // Unity's Mathf.Sign returns 1 for zero, so a player standing exactly at
                        // enx counts as being on the right.
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7)
                        {
                            anit[0] = 7;
                        }
                        else { anit[0] = 0; }
                    }
                    else if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7)
                    {
                        anit[0] = Mathf.Min(anit[0] + 1, 7);
                    }
                    else if (Mathf.Sign(myMC.GetPos().x - enx) == -1 && anit[0] > 0)
                    {
                        anit[0] = Mathf.Max(anit[0] - 1, 0);
                    }
                    // In the idle state no other animation counter is in use, so each is parked at
                    // -1.
                    anit[1] = -1;
                    anit[2] = -1;
                    anit[3] = -1;
                    // The +100 added here sets the flip bit, which is later XORed with the facing;
                    // see the worked example at the flip step below.
                    if (1 <= anit[0] && anit[0] < 4)
                    {
                        anic = 2;
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1) { anic += 100; }
                    }
                    else if (4 <= anit[0] && anit[0] < 7)
                    {
                        anic = 2;
                        if (Mathf.Sign(myMC.GetPos().x - enx) == -1) { anic += 100; }
                    }
                    else
                    {
                        // With the turn finished, the idle pose is frame 1.
                        anic = 1;
                    }
                    break;
                // While walking, facing follows the sign of encvx instead of the player's
                // position.
                case 1:
                    if (anit[0] == -1)
                    {
                        if (encvx >= 0 && anit[0] < 7)
                        {
                            anit[0] = 7;
                        }
                        else { anit[0] = 0; }
                    }
                    else if (encvx >= 0 && anit[0] < 7)
                    {
                        anit[0] = Mathf.Min(anit[0] + 1, 7);
                    }
                    else if (encvx < 0 && anit[0] > 0)
                    {
                        anit[0] = Mathf.Max(anit[0] - 1, 0);
                    }
                    // anit[1] cycles 0 to 15, starting at 0 when it comes from -1. Halving it
                    // gives 8 walk frames, each shown for 2 calls.
                    anit[1] = (anit[1] + 1) % 16;
                    anit[2] = -1;
                    anit[3] = -1;
                    if (1 <= anit[0] && anit[0] < 4)
                    {
                        anic = 2;
                        if (encvx >= 0) { anic += 100; }
                    }
                    else if (4 <= anit[0] && anit[0] < 7)
                    {
                        anic = 2;
                        if (encvx < 0) { anic += 100; }
                    }
                    else
                    {
                        // Example: anit[1] = 13 gives 13 / 2 + 3 = 9, so the walk uses frames 3 to
                        // 10.
                        anic = anit[1] / 2 + 3;
                    }
                    break;
                // In the hop state the boss faces the player while standing and faces its velocity
                // while in the air.
                case 2:
                    if (encvx == 0)
                    {
                        if (anit[0] == -1)
                        {
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7)
                            {
                                anit[0] = 7;
                            }
                            else { anit[0] = 0; }
                        }
                        else if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7)
                        {
                            anit[0] = Mathf.Min(anit[0] + 1, 7);
                        }
                        else if (Mathf.Sign(myMC.GetPos().x - enx) == -1 && anit[0] > 0)
                        {
                            anit[0] = Mathf.Max(anit[0] - 1, 0);
                        }
                    }
                    else
                    {
                        if (anit[0] == -1)
                        {
                            if (encvx >= 0 && anit[0] < 7)
                            {
                                anit[0] = 7;
                            }
                            else { anit[0] = 0; }
                        }
                        else if (encvx >= 0 && anit[0] < 7)
                        {
                            anit[0] = Mathf.Min(anit[0] + 1, 7);
                        }
                        else if (encvx < 0 && anit[0] > 0)
                        {
                            anit[0] = Mathf.Max(anit[0] - 1, 0);
                        }
                    }
                    // anit[2] is left alone here because the motion pass sets it to 6 at takeoff
                    // and this branch counts it down for the jump poses.
                    anit[1] = -1;
                    anit[3] = -1;
                    if (1 <= anit[0] && anit[0] < 4)
                    {
                        anic = 2;
                        if (encvx == 0)
                        {
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1) { anic += 100; }
                        }
                        else
                        {
                            if (encvx >= 0) { anic += 100; }
                        }
                    }
                    else if (4 <= anit[0] && anit[0] < 7)
                    {
                        anic = 2;
                        if (encvx == 0)
                        {
                            if (Mathf.Sign(myMC.GetPos().x - enx) == -1) { anic += 100; }
                        }
                        else
                        {
                            if (encvx < 0) { anic += 100; }
                        }
                    }
                    else
                    {
                        // encvy being exactly 0 is treated as standing, and shows frame 14.
                        if (encvy == 0)
                        {
                            anic = 14;
                        }
                        else
                        {
                            // Rising: frame 11 while anit[2] is above 3, then 12. From the takeoff
                            // value 6 that gives three calls of 11, after which the counter stays
                            // at 3. Falling then counts 3 down to 0, so three more calls of 11
                            // come before frame 13.
                            if (encvy >= 0)
                            {
                                if (anit[2] > 3)
                                {
                                    anic = 11;
                                }
                                else
                                {
                                    anic = 12;
                                }
                                anit[2] = Mathf.Max(anit[2] - 1, 3);
                            }
                            else
                            {
                                if (anit[2] > 0)
                                {
                                    anic = 11;
                                }
                                else
                                {
                                    anic = 13;
                                }
                                anit[2] = Mathf.Max(anit[2] - 1, 0);
                            }
                        }
                    }
                    break;
                // Once the turn is done, the frame follows the countdown, and the countdown drives
                // the spawn in the motion pass.
                case 3: //肩キャッチ用
                    if (anit[0] == -1)
                    {
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7)
                        {
                            anit[0] = 7;
                        }
                        else { anit[0] = 0; }
                    }
                    else if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7)
                    {
                        anit[0] = Mathf.Min(anit[0] + 1, 7);
                    }
                    else if (Mathf.Sign(myMC.GetPos().x - enx) == -1 && anit[0] > 0)
                    {
                        anit[0] = Mathf.Max(anit[0] - 1, 0);
                    }
                    anit[1] = -1;
                    anit[2] = -1;
                    anit[3] = -1;
                    if (1 <= anit[0] && anit[0] < 4)
                    {
                        anic = 2;
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1) { anic += 100; }
                    }
                    else if (4 <= anit[0] && anit[0] < 7)
                    {
                        anic = 2;
                        if (Mathf.Sign(myMC.GetPos().x - enx) == -1) { anic += 100; }
                    }
                    else if (ena[2] > 14)
                    {
                        // Frame 21 holds while the timer is above 14. That is 28 calls from the
                        // start value of 42 at levels 0 and 1, or 8 calls from 22 at levels 2 and
                        // 3. Each later frame lasts 2 calls, except frame 26, which covers 6 down
                        // to 1.
                        anic = 21;
                    }
                    else if (ena[2] > 12)
                    {
                        // The spawn fires when the motion pass lowers the timer from 13 to 12, on
                        // the second call that shows frame 22.
                        anic = 22;
                    }
                    else if (ena[2] > 10)
                    {
                        anic = 23;
                    }
                    else if (ena[2] > 8)
                    {
                        anic = 24;
                    }
                    else if (ena[2] > 6)
                    {
                        anic = 25;
                    }
                    else
                    {
                        anic = 26;
                    }
                    break;
                // Same timing as state 3 but with frames 15 to 20. The shot fires as the timer
                // drops from 7 to 6, on the last call that shows frame 19.
                case 4: //肩スプレッド用
                    if (anit[0] == -1)
                    {
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7)
                        {
                            anit[0] = 7;
                        }
                        else { anit[0] = 0; }
                    }
                    else if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7)
                    {
                        anit[0] = Mathf.Min(anit[0] + 1, 7);
                    }
                    else if (Mathf.Sign(myMC.GetPos().x - enx) == -1 && anit[0] > 0)
                    {
                        anit[0] = Mathf.Max(anit[0] - 1, 0);
                    }
                    anit[1] = -1;
                    anit[2] = -1;
                    anit[3] = -1;
                    if (1 <= anit[0] && anit[0] < 4)
                    {
                        anic = 2;
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1) { anic += 100; }
                    }
                    else if (4 <= anit[0] && anit[0] < 7)
                    {
                        anic = 2;
                        if (Mathf.Sign(myMC.GetPos().x - enx) == -1) { anic += 100; }
                    }
                    else if (ena[2] > 14)
                    {
                        anic = 15;
                    }
                    else if (ena[2] > 12)
                    {
                        anic = 16;
                    }
                    else if (ena[2] > 10)
                    {
                        anic = 17;
                    }
                    else if (ena[2] > 8)
                    {
                        anic = 18;
                    }
                    else if (ena[2] > 6)
                    {
                        anic = 19;
                    }
                    else
                    {
                        anic = 20;
                    }
                    break;
                // anit[3] steps 0 to 7 on every call, so this run uses frames 3 to 10, each held
                // for only 1 call, twice as fast as the walk.
                case 5: //肘撃ち用
                    if (anit[0] == -1)
                    {
                        if (encvx >= 0 && anit[0] < 7)
                        {
                            anit[0] = 7;
                        }
                        else { anit[0] = 0; }
                    }
                    else if (encvx >= 0 && anit[0] < 7)
                    {
                        anit[0] = Mathf.Min(anit[0] + 1, 7);
                    }
                    else if (encvx < 0 && anit[0] > 0)
                    {
                        anit[0] = Mathf.Max(anit[0] - 1, 0);
                    }
                    anit[1] = -1;
                    anit[2] = -1;
                    anit[3] = (anit[3] + 1) % 8;
                    if (1 <= anit[0] && anit[0] < 4)
                    {
                        anic = 2;
                        if (encvx >= 0) { anic += 100; }
                    }
                    else if (4 <= anit[0] && anit[0] < 7)
                    {
                        anic = 2;
                        if (encvx < 0) { anic += 100; }
                    }
                    else
                    {
                        anic = anit[3] + 3;
                    }
                    break;
                // Frames 15 to 20 repeat in blocks of 12 timer units, each frame lasting 2 units.
                // Frame 15 holds for every value above 62, and the timer starts between 94 and
                // 138.
                case 6: //スプレッド肘撃ち用
                    if (anit[0] == -1)
                    {
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7)
                        {
                            anit[0] = 7;
                        }
                        else { anit[0] = 0; }
                    }
                    else if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7)
                    {
                        anit[0] = Mathf.Min(anit[0] + 1, 7);
                    }
                    else if (Mathf.Sign(myMC.GetPos().x - enx) == -1 && anit[0] > 0)
                    {
                        anit[0] = Mathf.Max(anit[0] - 1, 0);
                    }
                    anit[1] = -1;
                    anit[2] = -1;
                    anit[3] = -1;
                    if (1 <= anit[0] && anit[0] < 4)
                    {
                        anic = 2;
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1) { anic += 100; }
                    }
                    else if (4 <= anit[0] && anit[0] < 7)
                    {
                        anic = 2;
                        if (Mathf.Sign(myMC.GetPos().x - enx) == -1) { anic += 100; }
                    }
                    else if (ena[2] > 62)
                    {
                        // Long hold on frame 15 until the timer falls to 62.
                        anic = 15;
                    }
                    else if (ena[2] > 60)
                    {
                        anic = 16;
                    }
                    else if (ena[2] > 58)
                    {
                        anic = 17;
                    }
                    else if (ena[2] > 56)
                    {
                        anic = 18;
                    }
                    else if (ena[2] > 54)
                    {
                        anic = 19;
                    }
                    else if (ena[2] > 52)
                    {
                        // Each block ends with frame 20 on the two values just below a shot value
                        // (54 and 53 here). Each shot at 54, 42, 30, 18 and 6 fires as the frame
                        // changes from 19 to 20.
                        anic = 20;
                    }
                    else if (ena[2] > 50)
                    {
                        // The cycle restarts at frame 15 for the next shot.
                        anic = 15;
                    }
                    else if (ena[2] > 48)
                    {
                        anic = 16;
                    }
                    else if (ena[2] > 46)
                    {
                        anic = 17;
                    }
                    else if (ena[2] > 44)
                    {
                        anic = 18;
                    }
                    else if (ena[2] > 42)
                    {
                        anic = 19;
                    }
                    else if (ena[2] > 40)
                    {
                        anic = 20;
                    }
                    else if (ena[2] > 38)
                    {
                        anic = 15;
                    }
                    else if (ena[2] > 36)
                    {
                        anic = 16;
                    }
                    else if (ena[2] > 34)
                    {
                        anic = 17;
                    }
                    else if (ena[2] > 32)
                    {
                        anic = 18;
                    }
                    else if (ena[2] > 30)
                    {
                        anic = 19;
                    }
                    else if (ena[2] > 28)
                    {
                        anic = 20;
                    }
                    else if (ena[2] > 26)
                    {
                        anic = 15;
                    }
                    else if (ena[2] > 24)
                    {
                        anic = 16;
                    }
                    else if (ena[2] > 22)
                    {
                        anic = 17;
                    }
                    else if (ena[2] > 20)
                    {
                        anic = 18;
                    }
                    else if (ena[2] > 18)
                    {
                        anic = 19;
                    }
                    else if (ena[2] > 16)
                    {
                        anic = 20;
                    }
                    else if (ena[2] > 14)
                    {
                        anic = 15;
                    }
                    else if (ena[2] > 12)
                    {
                        anic = 16;
                    }
                    else if (ena[2] > 10)
                    {
                        anic = 17;
                    }
                    else if (ena[2] > 8)
                    {
                        anic = 18;
                    }
                    else if (ena[2] > 6)
                    {
                        anic = 19;
                    }
                    else
                    {
                        // Frame 20 also covers the last values, from 6 down to 1, before the state
                        // ends.
                        anic = 20;
                    }
                    break;
            }
            // anic packs the frame: the value mod 100 indexes Chr, and the hundreds digit gives
            // the flip bits.
            enSR.sprite = Chr[anic % 100];
            // Only anic values of 100 to 199 set this bit in this method.
            enSR.flipX = anic / 100 % 2 == 1;
            // None of the anic values chosen above reach 200, so flipY comes out false for each of
            // them.
            enSR.flipY = anic / 200 % 2 == 1;
            // The flip bit is XORed with "target is on the left". Example: player to the right
            // with anit[0] = 2 gives anic 102, so flipX = true XOR false = true. Player to the
            // left with anit[0] = 5 gives 102, so true XOR true = false. Frames 1 to 3 are always
            // mirrored and 4 to 6 never are, whichever way the turn goes.
            switch ((int)ena[1])
            {
                case 0:
                case 3:
                case 4:
                case 6:
                    // In C#, == binds tighter than ^, so this is flipX XOR (Sign == -1).
                    enSR.flipX = enSR.flipX ^ Mathf.Sign(myMC.GetPos().x - enx) == -1;
                    break;
                case 1:
                case 5:
                    // The relational < binds tighter than ^, so this XORs with "moving left".
                    enSR.flipX = enSR.flipX ^ encvx < 0;
                    break;
                case 2:
                    if (encvx == 0)
                    {
                        enSR.flipX = enSR.flipX ^ Mathf.Sign(myMC.GetPos().x - enx) == -1;
                    }
                    else
                    {
                        enSR.flipX = enSR.flipX ^ encvx < 0;
                    }
                    break;
            }
        }
        else
        {
            // A dead boss always shows Chr[0] and skips the turn logic.
            anic = 0;
            enSR.sprite = Chr[anic];
            enSR.flipX = encvx >= 0;
            enSR.flipY = false;
        }
        //動き
        if (!endie)
        {
            // Motion pass: each state counts down ena[2] (state 5 watches position instead) and,
            // when it finishes, picks the next state, its countdown and its starting velocity.
            switch ((int)ena[1])
            {
                case 0: //移動準備
                    ena[2]--;
                    if (ena[2] == 0)
                    {
                        // Random.value returns a value from 0 to 1, so this branch is taken about
                        // one time in six, and only when the level is 2 or more.
                        if (Game_WarpJudge.level >= 2 && Random.value >= 5 / 6f)
                        {
                            ena[1] = 5;
                            // State 5 does not read the countdown; it ends on reaching a wall
                            // instead.
                            ena[2] = 0;
                            switch (Game_WarpJudge.level)
                            {
                                case 0:
                                    encvx = -Mathf.Sign(myMC.GetPos().x - enx) * 3;
                                    break;
                                case 1:
                                    encvx = -Mathf.Sign(myMC.GetPos().x - enx) * 3;
                                    break;
                                case 2:
                                case 3:
                                    // The boss runs away from the player. Because Sign(0) is 1, a
                                    // player at the same x sends it left.
                                    encvx = -Mathf.Sign(myMC.GetPos().x - enx) * 3.75f;
                                    break;
                            }
                            encvy = 0;
                        }
                        else
                        {
                            ena[1] = 1;
                            // Random.Range with int arguments excludes the upper bound, so the
                            // walk lasts 90, 95 … 145 calls.
                            ena[2] = Random.Range(0, 12) * 5 + 90;
                            switch (Game_WarpJudge.level)
                            {
                                case 0:
                                    encvx = Mathf.Sign(myMC.GetPos().x - enx) * 3;
                                    break;
                                case 1:
                                    encvx = Mathf.Sign(myMC.GetPos().x - enx) * 3;
                                    break;
                                case 2:
                                case 3:
                                    // The boss walks toward the player at 3 per call, or 3.75 at
                                    // level 2 and above.
                                    encvx = Mathf.Sign(myMC.GetPos().x - enx) * 3.75f;
                                    break;
                            }
                            encvy = 0;
                        }
                    }
                    break;
                case 1: //移動
                    ena[2]--;
                    if (ena[2] == 0)
                    {
                        // One roll picks the next state: below 0.4 gives the hop (40%), below 0.7
                        // the spawn attack (30%), otherwise the aimed shot (30%).
                        float dice = Random.value;
                        if (dice < 0.4f)
                        {
                            ena[1] = 2;
                            // A countdown of 6 sets up a single hop; see the trace in state 2.
                            ena[2] = 6;
                            encvx = 0; encvy = 0;
                        }
                        else if (dice < 0.7f)
                        {
                            ena[1] = 3;
                            switch (Game_WarpJudge.level)
                            {
                                case 0:
                                    ena[2] = 42;
                                    break;
                                case 1:
                                    ena[2] = 42;
                                    break;
                                case 2:
                                case 3:
                                    // Higher levels start the attack with a shorter countdown,
                                    // which cuts the windup frames in the animation pass.
                                    ena[2] = 22;
                                    break;
                            }
                            encvx = 0; encvy = 0;
                        }
                        else
                        {
                            ena[1] = 4;
                            switch (Game_WarpJudge.level)
                            {
                                case 0:
                                    ena[2] = 42;
                                    break;
                                case 1:
                                    ena[2] = 42;
                                    break;
                                case 2:
                                case 3:
                                    ena[2] = 22;
                                    break;
                            }
                            encvx = 0; encvy = 0;
                        }
                    }
                    break;
                case 2: //肩キャッチ
                    // Trace from 6: 6 → 5 → 4, and reaching 4 launches the hop. The timer then
                    // stays at 4 until encvy reads 0 on landing, then runs 3 → 2 → 1 → 0 and the
                    // state ends.
                    if (ena[2] % 6 != 4)
                    {
                        ena[2]--;
                        if (ena[2] % 6 == 4)
                        {
                            // Starts the jump-pose countdown read by the state 2 branch of the
                            // animation pass.
                            anit[2] = 6;
                            soundM.sePlay(43, 0.375f * Title_ButtonCtrl.sevol);
                            // Horizontal speed scales with the distance to the player, clamped to
                            // ±16. Example: a player 98 units to the right gives 2, and 1000 units
                            // gives 20.4, which is clamped to 16.
                            encvx = Mathf.Min(Mathf.Max((myMC.GetPos().x - enx) / 49f, -16f), 16);
                            encvy = 5.625f;
                        }
                    }
                    // Landing is detected by encvy being 0. The check comes after the launch step,
                    // so in the takeoff call encvy is still 5.625 and this does not fire.
                    if (ena[2] % 6 == 4 && encvy == 0)
                    {
                        ena[2]--;
                        encvx = 0; encvy = 0;
                    }
                    if (ena[2] == 0)
                    {
                        // After a hop the boss always attacks, choosing state 3 or 4 with equal
                        // chance.
                        if (Random.value < 0.5f)
                        {
                            ena[1] = 3;
                            switch (Game_WarpJudge.level)
                            {
                                case 0:
                                    ena[2] = 42;
                                    break;
                                case 1:
                                    ena[2] = 42;
                                    break;
                                case 2:
                                case 3:
                                    ena[2] = 22;
                                    break;
                            }
                            encvx = 0; encvy = 0;
                        }
                        else
                        {
                            ena[1] = 4;
                            switch (Game_WarpJudge.level)
                            {
                                case 0:
                                    ena[2] = 42;
                                    break;
                                case 1:
                                    ena[2] = 42;
                                    break;
                                case 2:
                                case 3:
                                    ena[2] = 22;
                                    break;
                            }
                            encvx = 0; encvy = 0;
                        }
                    }
                    break;
                case 3: //肩キャッチ用
                    ena[2]--;
                    // The spawn happens once, 12 calls before the state ends, on the side facing
                    // the player. The boss's own GameObject is passed in the first slot.
                    if (ena[2] == 12)
                    {
                        soundM.sePlay(48, 0.375f * Title_ButtonCtrl.sevol);
                        enpEB.EnemyBorn(-1, 56, enx + 28 * Mathf.Sign(myMC.GetPos().x - enx), eny + 7,
                            new GameObject[2] { gameObject, null }, new float[1] { 2 }
                            );
                    }
                    else if (ena[2] == 0)
                    {
                        // Return to state 0 with a cooldown of 35, or 20 at higher levels, before
                        // the next walk.
                        ena[1] = 0;
                        switch (Game_WarpJudge.level)
                        {
                            case 0:
                                ena[2] = 35;
                                break;
                            case 1:
                                ena[2] = 35;
                                break;
                            case 2:
                            case 3:
                                ena[2] = 20;
                                break;
                        }
                        encvx = 0; encvy = 0;
                    }
                    break;
                case 4: //肩スプレッド用
                    ena[2]--;
                    if (ena[2] == 6)
                    {
                        soundM.sePlay(18, 0.375f * Title_ButtonCtrl.sevol);
                        // atan2 of the offset to a point 2 units below the player's position is
                        // scaled to 48 steps of 7.5°. Examples: player directly above gives 12,
                        // directly left gives 24, directly below gives -12.
                        i = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y - 2 - eny, myMC.GetPos().x - enx) / Mathf.PI * 24);
                        // Negative directions wrap by 48 (-12 becomes 36), keeping i in 0 to 47.
                        if (i < 0) { i += 48; }
                        switch (Game_WarpJudge.level)
                        {
                            case 0:
                                // The three level cases differ only in the third float: 4.5 at
                                // levels 0 and 1, 5.25 at levels 2 and 3.
                                enpEB.EnemyBorn(-1, 57, enx + 10 * Mathf.Sign(myMC.GetPos().x - enx), eny + 4,
                                    new GameObject[2] { null, null }, new float[3] { 11, i, 4.5f }
                                );
                                break;
                            case 1:
                                enpEB.EnemyBorn(-1, 57, enx + 10 * Mathf.Sign(myMC.GetPos().x - enx), eny + 4,
                                    new GameObject[2] { null, null }, new float[3] { 11, i, 4.5f }
                                );
                                break;
                            case 2:
                            case 3:
                                enpEB.EnemyBorn(-1, 57, enx + 10 * Mathf.Sign(myMC.GetPos().x - enx), eny + 4,
                                    new GameObject[2] { null, null }, new float[3] { 11, i, 5.25f }
                                );
                                break;
                        }
                    }
                    else if (ena[2] == 0)
                    {
                        // Return to state 0 with a cooldown of 40, or 25 at higher levels.
                        ena[1] = 0;
                        switch (Game_WarpJudge.level)
                        {
                            case 0:
                                ena[2] = 40;
                                break;
                            case 1:
                                ena[2] = 40;
                                break;
                            case 2:
                            case 3:
                                ena[2] = 25;
                                break;
                        }
                        encvx = 0; encvy = 0;
                    }
                    break;
                case 5: //肘撃ち用
                    // Ends the run at a wall: moving left with enx at or below 32, or moving right
                    // with enx at or above (fldw − 2) × 16. For example, fldw 20 gives 288. An
                    // encvx of 0 passes both direction tests.
                    if ((encvx <= 0 && enx <= 1 * 16 * 2) || (encvx >= 0 && enx >= (Game_StageInit.fldw - 1 - 1) * 16))
                    {
                        ena[1] = 6;
                        // Random.Range(30, 75) gives 30 to 74, so the countdown is 94 to 138,
                        // always enough for all five shots.
                        ena[2] = Random.Range(30, 75) + 64;
                        encvx = 0; encvy = 0;
                    }
                    break;
                case 6: //スプレッド肘撃ち用
                    ena[2]--;
                    // Five aimed shots, 12 calls apart, in the last 54 calls of the state.
                    if (ena[2] == 6 || ena[2] == 18 || ena[2] == 30 || ena[2] == 42 || ena[2] == 54)
                    {
                        soundM.sePlay(18, 0.375f * Title_ButtonCtrl.sevol);
                        i = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y - 2 - eny, myMC.GetPos().x - enx) / Mathf.PI * 24);
                        if (i < 0) { i += 48; }
                        // Same aim and spawn as state 4, with a third value of 6.0.
                        enpEB.EnemyBorn(-1, 57, enx + 10 * Mathf.Sign(myMC.GetPos().x - enx), eny + 4,
                            new GameObject[2] { null, null }, new float[3] { 11, i, 6.0f }
                        );
                    }
                    else if (ena[2] == 0)
                    {
                        // Return to state 0; the cooldown is 50, or 35 at higher levels.
                        ena[1] = 0;
                        switch (Game_WarpJudge.level)
                        {
                            case 0:
                                ena[2] = 50;
                                break;
                            case 1:
                                ena[2] = 50;
                                break;
                            case 2:
                            case 3:
                                ena[2] = 35;
                                break;
                        }
                        encvx = 0; encvy = 0;
                    }
                    break;
            }
            // Gravity adds -0.25 per call, down to a fall speed of -4.5.
            encvy -= 0.25f;
            if (encvy < -4.5f)
            { //縦最大速度
                encvy = -4.5f;
            }
            // The argument is true only when encvy was exactly 0 before this call's gravity step.
            OffsetLift(encvy == -0.25f);

            // Because the displacement was cleared at the top, it now equals exactly this call's
            // velocity.
            envx += encvx;
            envy += encvy;

            // SpHitBG resolves the move against the background. Position, velocity, lift and bv
            // are all taken from its results, so a velocity it changes (a landing, for example) is
            // what the next call sees.
            SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);
            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
            enbv = SHB.ret_bv;
        }
        else
        {
            // A dead boss does no state logic and no physics here; DeadBoss handles it.
            DeadBoss();
        }
    }
}
