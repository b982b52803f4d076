/*
 * Runs one step of a boss enemy. On the first call (ent 0) it sets life from Game_WarpJudge.level,
 * registers with bgWJ.OnBoss and enters state 0. On every later call it picks a sprite from the
 * current state and facing, then advances the attack state machine. ena[1] holds the state and
 * ena[2] its countdown. It then applies gravity and moves the boss through SHB's stage collision.
 * State 0 leads to 1 or 3, those lead to 4, 5 or (levels 2 and 3 only) 6, and 4, 5 and 6 return to
 * 0. Once endie is set, only a still sprite is shown and DeadBoss runs instead.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour
{
    /// <summary>
    /// Each call is one step. The sprite is chosen before the state machine runs, so it reflects
    /// the state and velocities left by the previous call.
    /// </summary>
    void Boss_5()
    {
        if (ent == 0)
        {
            // Levels 0 and 1 differ only in this starting life; every later switch on the level
            // pairs 0 with 1 and 2 with 3. A level outside 0 to 3 leaves enlife unchanged.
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

            // Called after the switch so the boss display receives the life value just chosen.
            bgWJ.OnBoss(5, this.gameObject,enlife);

            encvx = 0;
            encvy = 0;

            ena[1] = 0;//状態遷移
            ena[2] = 20;//状態遷移時間
        }

        // envx and envy are rebuilt from zero on every call, dying or not, so they only ever hold
        // this call's displacement, taken from encvx and encvy further down.
        envx = 0;
        envy = 0;

        if (!endie)
        {
            // The animation pass. anit[0] is a facing counter from 0 to 7: 0 shows the state's own
            // frame facing left of the player, 7 facing right, and 1 to 6 show turning frame 2.
            switch ((int)ena[1])
            {
                case 0://握り潰し予備
                    {
                        // A counter of -1 snaps straight to an end. Otherwise it steps one per
                        // call toward 7 while the player is right and toward 0 while left, so a
                        // full turn takes seven calls. Unity's Mathf.Sign returns 1 for 0, so a
                        // player at exactly the same x counts as right.
                        if (anit[0] == -1)
                        {
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) anit[0] = 7;
                            else anit[0] = 0;
                        }
                        else
                        {
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) anit[0] = Mathf.Min(anit[0] + 1, 7);
                            else if (Mathf.Sign(myMC.GetPos().x - enx) == -1 && anit[0] > 0) anit[0] = Mathf.Max(anit[0] - 1, 0);
                        }
                        // Resetting anit[1] to -1 makes the cycle in states 1 and 6 start at 0
                        // after its first +1.
                        anit[1] = -1;
                        anit[2] = -1;

                        // The +100 is undone by the later XOR with the player's side. Counts 1 to
                        // 3 always end flipped, and 4 to 6 never do. For example, at 2 with the
                        // player left, 2 is left as is, and flipX then becomes false XOR true,
                        // which is true.
                        if (1 <= anit[0] && anit[0] < 4)//1？2？3
                        {
                            anic = 2;
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1) anic += 100;//左
                        }
                        else if(4 <= anit[0] && anit[0] < 7)
                        {
                            anic = 2;
                            if (Mathf.Sign(myMC.GetPos().x - enx) == -1) anic += 100;//右
                        }
                        else anic = 1;
                    }
                    break;
                case 1://握り潰し
                    {
                        // Same turning logic as the other states, but driven by the sign of encvx
                        // instead of the player's side, so the boss faces the way it is charging.
                        if (anit[0] == -1)
                        {
                            if (encvx >= 0 && anit[0] < 7) anit[0] = 7;
                            else anit[0] = 0;
                        }
                        else
                        {
                            if (encvx >= 0 && anit[0] < 7) anit[0] = Mathf.Min(anit[0] + 1, 7);
                            else if (encvx < 0 && anit[0] > 0) anit[0] = Mathf.Max(anit[0] - 1, 0);
                        }
                        // The cycle runs 0 to 15 and selects frames 3 to 10, each held for two
                        // calls. For example, anit[1] 13 gives 13 / 2 + 3 = 9.
                        anit[1] = (anit[1] + 1) % 16;
                        anit[2] = -1;

                        if (1 <= anit[0] && anit[0] < 4)//1？2？3
                        {
                            anic = 2;
                            if (encvx >= 0) anic += 100;//左
                        }
                        else if (4 <= anit[0] && anit[0] < 7)
                        {
                            anic = 2;
                            if (encvx < 0) anic += 100;//右
                        }
                        else anic = anit[1] / 2 + 3;
                        
                    }
                    break;
                case 2://振り下ろし予備
                    {
                        // When not turning, the frame follows vertical speed: 14 at rest, 17 above
                        // 1.875, stepping down to 22 at -0.125 or below. For example, encvy 1.0
                        // falls in the band above 0.875 and gives 19.
                        if (anit[0] == -1)
                        {
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) anit[0] = 7;
                            else anit[0] = 0;
                        }
                        else
                        {
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) anit[0] = Mathf.Min(anit[0] + 1, 7);
                            else if (Mathf.Sign(myMC.GetPos().x - enx) == -1 && anit[0] > 0) anit[0] = Mathf.Max(anit[0] - 1, 0);
                        }
                        anit[1] = -1;
                        anit[2] = -1;

                        if (1 <= anit[0] && anit[0] < 4)//1？2？3
                        {
                            anic = 2;
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1) anic += 100;//左
                        }
                        else if (4 <= anit[0] && anit[0] < 7)
                        {
                            anic = 2;
                            if (Mathf.Sign(myMC.GetPos().x - enx) == -1) anic += 100;//右
                        }
                        else if (encvy == 0) anic = 14;
                        else if (encvy > 1.875f) anic = 17;
                        else if (encvy > 1.375f) anic = 18;
                        else if (encvy > 0.875f) anic = 19;
                        else if (encvy > 0.375f) anic = 20;
                        else if (encvy > -0.125f) anic = 21;
                        else anic = 22;
                    }
                    break;
                case 3://拡散予備
                    {
                        // When not turning, frames follow the countdown: 14 above 36, 15 from 33
                        // to 36, 16 from 25 to 32, 15 from 21 to 24, and 14 again from 20 down.
                        if (anit[0] == -1)
                        {
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) anit[0] = 7;
                            else anit[0] = 0;
                        }
                        else
                        {
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) anit[0] = Mathf.Min(anit[0] + 1, 7);
                            else if (Mathf.Sign(myMC.GetPos().x - enx) == -1 && anit[0] > 0) anit[0] = Mathf.Max(anit[0] - 1, 0);
                        }
                        anit[1] = -1;
                        anit[2] = -1;

                        if (1 <= anit[0] && anit[0] < 4)//1？2？3
                        {
                            anic = 2;
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1) anic += 100;//左
                        }
                        else if (4 <= anit[0] && anit[0] < 7)
                        {
                            anic = 2;
                            if (Mathf.Sign(myMC.GetPos().x - enx) == -1) anic += 100;//右
                        }
                        else if (ena[2] > 36) anic = 14;
                        else if (ena[2] > 32) anic = 15;
                        else if (ena[2] > 24) anic = 16;
                        else if (ena[2] > 20) anic = 15;
                        else anic = 14;
                    }
                    break;
                case 4://振り下ろし
                    {
                        // The at-rest frame is 14. In the air, levels 0 and 1 map only falling
                        // speed to 17 through 22, so any rising speed shows 17. Levels 2 and 3
                        // also map rising speed above 3.125 onto 17 through 22.
                        if (anit[0] == -1)
                        {
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) anit[0] = 7;
                            else anit[0] = 0;
                        }
                        else
                        {
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) anit[0] = Mathf.Min(anit[0] + 1, 7);
                            else if (Mathf.Sign(myMC.GetPos().x - enx) == -1 && anit[0] > 0) anit[0] = Mathf.Max(anit[0] - 1, 0);
                        }
                        anit[1] = -1;
                        anit[2] = -1;

                        if (1 <= anit[0] && anit[0] < 4)//1？2？3
                        {
                            anic = 2;
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1) anic += 100;//左
                        }
                        else if (4 <= anit[0] && anit[0] < 7)
                        {
                            anic = 2;
                            if (Mathf.Sign(myMC.GetPos().x - enx) == -1) anic += 100;//右
                        }
                        else if (encvy == 0) anic = 14;
                        else
                        {
                            switch (Game_WarpJudge.level)
                            {
                                case 0:
                                case 1:
                                    if (encvy > -2.625f) anic = 17;
                                    else if (encvy > -3.125f) anic = 18;
                                    else if (encvy > -3.625f) anic = 19;
                                    else if (encvy > -4.125f) anic = 20;
                                    else if (encvy > -4.625f) anic = 21;
                                    else anic = 22;
                                    break;
                                case 2:
                                case 3:
                                    if (encvy > 6.625f) anic = 17;
                                    else if (encvy > 6.125f) anic = 18;
                                    else if (encvy > 5.625f) anic = 19;
                                    else if (encvy > 5.125f) anic = 20;
                                    else if (encvy > 4.625f) anic = 21;
                                    else if (encvy > 3.125f) anic = 22;
                                    else if (encvy > -2.625f) anic = 17;
                                    else if (encvy > -3.125f) anic = 18;
                                    else if (encvy > -3.625f) anic = 19;
                                    else if (encvy > -4.125f) anic = 20;
                                    else if (encvy > -4.625f) anic = 21;
                                    else anic = 22;
                                    break;
                            }
                            
                        }
                    }
                    break;
                case 5://散弾予備
                    {
                        // Frames follow the countdown, one step per two values: 15 and above gives
                        // 17, 13 to 14 gives 18, and so on down to 22 from 6, the value at which
                        // the volley is spawned.
                        if (anit[0] == -1)
                        {
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) anit[0] = 7;
                            else anit[0] = 0;
                        }
                        else
                        {
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) anit[0] = Mathf.Min(anit[0] + 1, 7);
                            else if (Mathf.Sign(myMC.GetPos().x - enx) == -1 && anit[0] > 0) anit[0] = Mathf.Max(anit[0] - 1, 0);
                        }
                        anit[1] = -1;
                        anit[2] = -1;

                        if (1 <= anit[0] && anit[0] < 4)//1？2？3
                        {
                            anic = 2;
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1) anic += 100;//左
                        }
                        else if (4 <= anit[0] && anit[0] < 7)
                        {
                            anic = 2;
                            if (Mathf.Sign(myMC.GetPos().x - enx) == -1) anic += 100;//右
                        }
                        else if (ena[2] > 14) anic = 17;
                        else if (ena[2] > 12) anic = 18;
                        else if (ena[2] > 10) anic = 19;
                        else if (ena[2] > 8) anic = 20;
                        else if (ena[2] > 6) anic = 21;
                        else anic = 22;
                    }
                    break;
                case 6://瓦礫投下
                    {
                        if (anit[0] == -1)
                        {
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) anit[0] = 7;
                            else anit[0] = 0;
                        }
                        else
                        {
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) anit[0] = Mathf.Min(anit[0] + 1, 7);
                            else if (Mathf.Sign(myMC.GetPos().x - enx) == -1 && anit[0] > 0) anit[0] = Mathf.Max(anit[0] - 1, 0);
                        }
                        // The run cycle only advances while the countdown is held above 16, that
                        // is, during the approach. After that the frames count down through 17 to
                        // 21 and finish on 23.
                        if(ena[2] > 16) anit[1] = (anit[1] + 1) % 16;
                        anit[2] = -1;

                        if (1 <= anit[0] && anit[0] < 4)//1？2？3
                        {
                            anic = 2;
                            if (Mathf.Sign(myMC.GetPos().x - enx) == 1) anic += 100;//左
                        }
                        else if (4 <= anit[0] && anit[0] < 7)
                        {
                            anic = 2;
                            if (Mathf.Sign(myMC.GetPos().x - enx) == -1) anic += 100;//右
                        }
                        else if (ena[2] > 16) anic = anit[1] / 2 + 3;
                        else if (ena[2] > 14) anic = 17;
                        else if (ena[2] > 12) anic = 18;
                        else if (ena[2] > 10) anic = 19;
                        else if (ena[2] > 8) anic = 20;
                        else if (ena[2] > 6) anic = 21;
                        else anic = 23;
                    }
                    break;
            }
            
            // anic packs a sprite index below 100, plus 100 for a horizontal flip. Every value
            // chosen above is below 200, so flipY stays false here.
            enSR.sprite = Chr[anic % 100];
            enSR.flipX = anic / 100 % 2 == 1;
            enSR.flipY = anic / 200 % 2 == 1;
            // Flips toward the player's side in every state but 1. Combined with the +100 above,
            // this leaves only the turning frames' own flip.
            switch ((int)ena[1])
            {
                case 0:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    enSR.flipX ^= Mathf.Sign(myMC.GetPos().x - enx) == -1;//右
                    break;
                case 1:
                    // In state 1 the facing follows the charge direction in encvx instead of the
                    // player.
                    enSR.flipX ^= encvx < 0;//左
                    break;
            }
        }
        else
        {
            // While dying, the boss shows frame 0 facing by the sign of its last horizontal
            // velocity.
            anic = 0;
            enSR.sprite = Chr[anic];
            enSR.flipX = encvx >= 0;//右
            enSR.flipY = false;
        }

        if (!endie)
        {
            // The behaviour pass. Each case counts ena[2] down and, at set values, plays sounds,
            // spawns objects through enpEB.EnemyBorn and picks the next state with a fresh
            // countdown.
            switch ((int)ena[1])
            {
                case 0://握り潰し準備
                    {
                        // State 0 is a pause; ena[2] counts down by one per call and nothing else
                        // changes.
                        ena[2]--;
                        if (ena[2] == 0)
                        {
                            float ar = UnityEngine.Random.value;
                            // About two thirds of the time it charges (state 1); otherwise it
                            // relocates (state 3).
                            if (UnityEngine.Random.value < 0.6666667f)
                            {
                                ena[1] = 1;
                                // Random.Range with int arguments excludes the upper bound, so
                                // this gives 0 to 18. Multiplied by 5 and added to 60, the charge
                                // lasts 60 to 150 counted steps in steps of 5.
                                ena[2] = UnityEngine.Random.Range(0, 19) * 5 + 60;
                                
                                switch (Game_WarpJudge.level)
                                {
                                    case 0:
                                    case 1:
                                        // The charge heads toward the player, or right when the
                                        // player's x is equal, because Mathf.Sign(0) is 1.
                                        encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2f;
                                        break;
                                    case 2:
                                    case 3:
                                        encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2.5f;
                                        break;
                                }
                                
                                encvy = 0;
                            }
                            else
                            {
                                // Levels 2 and 3 get a shorter relocation countdown of 48 instead
                                // of 64.
                                ena[1] = 3;
                                switch (Game_WarpJudge.level)
                                {
                                    case 0:
                                    case 1:
                                        ena[2] = 64;
                                        break;
                                    case 2:
                                    case 3:
                                        ena[2] = 48;
                                        break;
                                }
                                encvx = 0;
                                encvy = 0;
                            }
                        }
                    }
                    break;
                case 1://握り潰し本番
                    {
                        // The countdown and speed updates only run on calls where encvy reads 0.
                        // While airborne, the charge timer is frozen.
                        if (encvy == 0)
                        {
                            ena[2]--;

                            switch (Game_WarpJudge.level)
                            {
                                case 0:
                                case 1:
                                    // Every 80 ticks of ent the charge re-aims at the player.
                                    // Between re-aims the speed is rewritten to the same magnitude
                                    // in the current direction, which restores it if collision
                                    // changed encvx.
                                    if (ent > 0 && ent % 80 == 0) encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2f;
                                    else encvx = Mathf.Sign(encvx) * 2f;
                                    break;
                                case 2:
                                case 3:
                                    // Same as above, at speed 2.5 with a re-aim every 120 ticks.
                                    if (ent > 0 && ent % 120 == 0) encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2.5f;
                                    else encvx = Mathf.Sign(encvx) * 2.5f;
                                    break;
                            }
                            

                            if (ena[2] == 0)
                            {
                                switch (Game_WarpJudge.level)
                                {
                                    case 0:
                                    case 1:
                                        // Levels 0 and 1 choose the hop attack (state 4) with a 40
                                        // % chance and the volley (state 5) otherwise.
                                        if (Random.value < 0.4f)
                                        {
                                            ena[1] = 4;//状態遷移
                                            ena[2] = 6;//状態遷移時間

                                            encvx = 0;
                                            encvy = 0;
                                        }
                                        else
                                        {
                                            ena[1] = 5;
                                            ena[2] = 45;

                                            encvx = 0;
                                            encvy = 0;
                                        }
                                        break;
                                    case 2:
                                    case 3:
                                        // Levels 2 and 3 split one roll: below 0.3 gives the hop
                                        // attack, 0.3 to 0.9 the shorter volley, and the top 10 %
                                        // the dash (state 6).
                                        float ar = Random.value;
                                        if (ar < 0.3f)
                                        {
                                            ena[1] = 4;//状態遷移
                                            ena[2] = 6;//状態遷移時間

                                            encvx = 0;
                                            encvy = 0;
                                        }
                                        else if (ar < 0.9f)
                                        {
                                            ena[1] = 5;
                                            ena[2] = 30;

                                            encvx = 0;
                                            encvy = 0;
                                        }
                                        else
                                        {
                                            // The dash starts at speed 4.5 toward the player with
                                            // countdown 17, which state 6 holds until the player
                                            // is close.
                                            soundM.sePlay(39, 0.375f*Title_ButtonCtrl.sevol);
                                            ena[1] = 6;
                                            ena[2] = 17;

                                            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 4.5f;
                                            encvy = 0;
                                        }
                                        break;
                                }
                                
                            }
                        }
                    }
                    break;
                case 2:
                    {
                        // Values that leave remainder 4 when divided by 6 mark a hop. Each call
                        // counts down until one is reached, the jump starts there, and the count
                        // stays frozen until landing.
                        if (ena[2] % 6 != 4)
                        {
                            ena[2]--;
                            if (ena[2] % 6 == 4)
                            {
                                // The animation pass resets anit[2] to -1 on the next call, so
                                // this 6 only lasts for the rest of the current call.
                                anit[2] = 6;
                                soundM.sePlay(43, 0.375f * Title_ButtonCtrl.sevol);
                                encvx = Mathf.Sign(myMC.GetPos().x - enx) * 1f;
                                // Gravity takes 0.25 off each call, so from 6.625 the speed passes
                                // through exact multiples of 0.125. This is what lets the equality
                                // tests below hit their values.
                                encvy = 6.625f;
                            }
                        }

                        if (ena[2] % 6 == 4)
                        {
                            // Fires once as the hop turns downward. After the jump, gravity leaves
                            // 6.375, and 26 more steps of 0.25 reach exactly -0.125.
                            if (encvy == -0.125f)
                            {
                                soundM.sePlay(18, 0.375f * Title_ButtonCtrl.sevol);
                                // Aims at a point 2 units below the player, quantised to 48
                                // directions of 7.5 degrees. For example, straight right is 0,
                                // straight up is 12 and straight left is 24; a negative result
                                // such as -12 (straight down) is wrapped to 36.
                                int el = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y - 2f - eny, myMC.GetPos().x - enx) / Mathf.PI * 24);
                                if (el < 0) el += 48;
                                switch (Game_WarpJudge.level)
                                {
                                    case 0:
                                    case 1:
                                        // The object of kind 57 appears 10 units toward the player
                                        // and 4 up. The float array carries 12, the direction and
                                        // a speed, which is slower at levels 2 and 3.
                                        enpEB.EnemyBorn(-1, 57, enx + 10f * Mathf.Sign(myMC.GetPos().x - enx), eny + 4f, new GameObject[2], new float[3] { 12, el, 5.75f });
                                        break;
                                    case 2:
                                    case 3:
                                        enpEB.EnemyBorn(-1, 57, enx + 10f * Mathf.Sign(myMC.GetPos().x - enx), eny + 4f, new GameObject[2], new float[3] { 12, el, 4.75f });
                                        break;
                                }
                            }
                            else if (encvy == 0)
                            {
                                ena[2]--;
                                // On landing the count leaves the hop value. The tiny speed keeps
                                // the sign of encvx so the next hop and the final charge keep
                                // their direction, since a zero would read as right through
                                // Mathf.Sign.
                                encvx = Mathf.Sign(encvx) * 0.0078125f;//1/128
                                encvy = 0;
                            }
                        }

                        if (ena[2] == 0)
                        {
                            ena[1] = 1;
                            // The charge resumes with the countdown kept in anit[3], at a faster
                            // speed than a charge started from state 0.
                            ena[2] = anit[3];

                            switch (Game_WarpJudge.level)
                            {
                                case 0:
                                case 1:
                                    encvx = Mathf.Sign(encvx) * 2.5f;
                                    break;
                                case 2:
                                case 3:
                                    encvx = Mathf.Sign(encvx) * 3.25f;
                                    break;
                            }

                            encvy = 0;
                        }
                    }
                    break;
                case 3:
                    {
                        ena[2]--;
                        // A sound plays at 36 and again at 28, the step where the boss reappears.
                        if (ena[2] == 28 || ena[2] == 36) soundM.sePlay(22, 0.375f * Title_ButtonCtrl.sevol);

                        if (ena[2] == 28)
                        {
                            // Picks a random x on a grid of 8. For example, with fldw 20, Range(4,
                            // 37) gives 4 to 36, so x runs from 32 to 288.
                            enx = UnityEngine.Random.Range(4, Game_StageInit.fldw * 2 - 3) * 8;
                            enhitt[0] = 0;//無敵OFF
                        }
                        else if (ena[2] == 0)
                        {
                            // Leaving state 3 sets enhitt[0] back to 1, then uses the same choice
                            // of next state as the end of a charge.
                            enhitt[0] = 1;//無敵ON
                            switch (Game_WarpJudge.level)
                            {
                                case 0:
                                case 1:
                                    if (Random.value < 0.4f)
                                    {
                                        ena[1] = 4;//状態遷移
                                        ena[2] = 6;//状態遷移時間

                                        encvx = 0;
                                        encvy = 0;
                                    }
                                    else
                                    {
                                        ena[1] = 5;
                                        ena[2] = 45;

                                        encvx = 0;
                                        encvy = 0;
                                    }
                                    break;
                                case 2:
                                case 3:
                                    float art = Random.value;
                                    if (art < 0.3f)
                                    {
                                        ena[1] = 4;//状態遷移
                                        ena[2] = 6;//状態遷移時間

                                        encvx = 0;
                                        encvy = 0;
                                    }
                                    else if (art < 0.9f)
                                    {
                                        ena[1] = 5;
                                        ena[2] = 30;

                                        encvx = 0;
                                        encvy = 0;
                                    }
                                    else
                                    {
                                        soundM.sePlay(39, 0.375f * Title_ButtonCtrl.sevol);
                                        ena[1] = 6;
                                        ena[2] = 17;

                                        encvx = Mathf.Sign(myMC.GetPos().x - enx) * 4.5f;
                                        encvy = 0;
                                    }
                                    break;
                            }
                        }
                    }
                    break;
                case 4:
                    {
                        // Trace from the start value 6: it drops to 5, then 4, where the jump
                        // starts. On landing it drops to 3, then 2, 1 and 0, so a start of 6 gives
                        // exactly one hop; 12 would give two, jumping at 10 and at 4.
                        if (ena[2] % 6 != 4)
                        {
                            ena[2]--;
                            if (ena[2] % 6 == 4)
                            {
                                anit[2] = 6;
                                soundM.sePlay(43, 0.375f * Title_ButtonCtrl.sevol);
                                encvx = 0;
                                // A straight-up jump. The higher start speed of 7.625 passes both
                                // 4.625 on the way up and -4.625 on the way down.
                                encvy = 7.625f;
                            }
                        }

                        if (ena[2] % 6 == 4)
                        {
                            // Levels 2 and 3 add one aimed shot while rising, 11 gravity steps
                            // after the jump.
                            if (Game_WarpJudge.level >= 2 && encvy == 4.625f)
                            {
                                soundM.sePlay(18, 0.375f * Title_ButtonCtrl.sevol);
                                int el = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y - 2f - eny, myMC.GetPos().x - enx) / Mathf.PI * 24);
                                if (el < 0) el += 48;
                                enpEB.EnemyBorn(-1, 57, enx + 10f * Mathf.Sign(myMC.GetPos().x - enx), eny + 4f, new GameObject[2], new float[3] { 12, el, 3f });
                            }
                            else if (encvy == -4.625f)
                            {
                                // Fires on the way down, 48 gravity steps after the jump. The next
                                // step would pass -4.875 and be clamped to -4.75, so this value
                                // occurs once per hop.
                                soundM.sePlay(18, 0.375f * Title_ButtonCtrl.sevol);
                                int el = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y - 2f - eny, myMC.GetPos().x - enx) / Mathf.PI * 24);
                                if (el < 0) el += 48;

                                switch (Game_WarpJudge.level)
                                {
                                    case 0:
                                    case 1:
                                        // Three shots 4 directions apart, that is 30 degrees
                                        // either side of the aim. For example, aim 0 gives
                                        // directions 44, 0 and 4.
                                        enpEB.EnemyBorn(-1, 57, enx + 10f * Mathf.Sign(myMC.GetPos().x - enx), eny + 4f, new GameObject[2], new float[3] { 12, (el+44) % 48, 3.25f });
                                        enpEB.EnemyBorn(-1, 57, enx + 10f * Mathf.Sign(myMC.GetPos().x - enx), eny + 4f, new GameObject[2], new float[3] { 12, el, 3.25f });
                                        enpEB.EnemyBorn(-1, 57, enx + 10f * Mathf.Sign(myMC.GetPos().x - enx), eny + 4f, new GameObject[2], new float[3] { 12, (el+4) % 48, 3.25f });
                                        break;
                                    case 2:
                                    case 3:
                                        enpEB.EnemyBorn(-1, 57, enx + 10f * Mathf.Sign(myMC.GetPos().x - enx), eny + 4f, new GameObject[2], new float[3] { 12, (el + 44) % 48, 3.75f });
                                        enpEB.EnemyBorn(-1, 57, enx + 10f * Mathf.Sign(myMC.GetPos().x - enx), eny + 4f, new GameObject[2], new float[3] { 12, el, 3.75f });
                                        enpEB.EnemyBorn(-1, 57, enx + 10f * Mathf.Sign(myMC.GetPos().x - enx), eny + 4f, new GameObject[2], new float[3] { 12, (el + 4) % 48, 3.75f });
                                        break;
                                }
                                
                            }
                            else if (encvy == 0)
                            {
                                // Landing moves the count off the hop value, so the countdown
                                // resumes on the next call.
                                ena[2]--;
                                encvx = 0;
                                encvy = 0;
                            }
                        }

                        // After the last hop it returns to the pause state, which is shorter at
                        // levels 2 and 3.
                        if (ena[2] == 0)
                        {
                            ena[1] = 0;

                            switch (Game_WarpJudge.level)
                            {
                                case 0:
                                case 1:
                                    ena[2] = 50;
                                    break;
                                case 2:
                                case 3:
                                    ena[2] = 35;
                                    break;
                            }
                            

                            encvx = 0;
                            encvy = 0;
                        }
                    }
                    break;
                case 5:
                    {
                        // One volley, spawned when the countdown reaches 6, then a return to state
                        // 0 at 0.
                        ena[2]--;
                        if(ena[2] == 6)
                        {
                            soundM.sePlay(18, 0.375f * Title_ButtonCtrl.sevol);
                            // Five objects of kind 57 in an arc whose offsets are mirrored toward
                            // the player: (3, 20), (10, 12), (17, 4), (10, -4) and (3, -12). The
                            // direction (1 - sign) * 12 gives 0 when the player is right and 24
                            // when left, matching the 48-step scale used for aiming.
                            enpEB.EnemyBorn(-1, 57, enx + 3f * Mathf.Sign(myMC.GetPos().x - enx), eny + 20f, new GameObject[2], new float[3] { 12, (-Mathf.Sign(myMC.GetPos().x - enx) +1) * 12, 6});
                            enpEB.EnemyBorn(-1, 57, enx + 10f * Mathf.Sign(myMC.GetPos().x - enx), eny + 12f, new GameObject[2], new float[3] { 12, (-Mathf.Sign(myMC.GetPos().x - enx) + 1) * 12, 6 });
                            enpEB.EnemyBorn(-1, 57, enx + 17f * Mathf.Sign(myMC.GetPos().x - enx), eny + 4f, new GameObject[2], new float[3] { 12, (-Mathf.Sign(myMC.GetPos().x - enx)+1) * 12, 6 });
                            enpEB.EnemyBorn(-1, 57, enx + 10f * Mathf.Sign(myMC.GetPos().x - enx), eny - 4f, new GameObject[2], new float[3] { 12, (-Mathf.Sign(myMC.GetPos().x - enx) + 1) * 12, 6 });
                            enpEB.EnemyBorn(-1, 57, enx + 3f * Mathf.Sign(myMC.GetPos().x - enx), eny - 12f, new GameObject[2], new float[3] { 12, (-Mathf.Sign(myMC.GetPos().x - enx) + 1) * 12, 6 });
                        }
                        else if (ena[2] == 0)
                        {
                            ena[1] = 0;

                            switch (Game_WarpJudge.level)
                            {
                                case 0:
                                case 1:
                                    ena[2] = 50;
                                    break;
                                case 2:
                                case 3:
                                    ena[2] = 35;
                                    break;
                            }

                            encvx = 0;
                            encvy = 0;
                        }
                    }
                    break;
                case 6:
                    {
                        // At 17 the countdown holds while the boss dashes at 4.5. It only resumes
                        // once the player is within 80 units horizontally.
                        if (ena[2] != 17) ena[2]--;

                        if(ena[2] == 17)
                        {
                            if(Mathf.Abs(myMC.GetPos().x - enx) < 80)
                            {
                                ena[2]--;
                                // The final rush keeps the dash direction at speed 6. The
                                // countdown steps off 17 here so the hold does not trigger again.
                                encvx = Mathf.Sign(encvx) * 6;
                            }
                        }

                        if (ena[2] == 8)
                        {
                            soundM.sePlay(23, 0.375f * Title_ButtonCtrl.sevol);
                            // Halfway through the rush it spawns an object of kind 56, 25 units
                            // ahead and 3 up, passing this boss's gameObject and the value 2, and
                            // stops moving horizontally.
                            enpEB.EnemyBorn(-1, 56, enx + 25f * Mathf.Sign(myMC.GetPos().x - enx), eny + 3f, new GameObject[2] { gameObject, null }, new float[1] { 2 });//掴む瓦礫出現
                            encvx = 0;
                        }
                        else if (ena[2] == 0)
                        {
                            // State 6 returns to the pause with the shortest wait of any state:
                            // 35, or 20 at levels 2 and 3.
                            ena[1] = 0;

                            switch (Game_WarpJudge.level)
                            {
                                case 0:
                                case 1:
                                    ena[2] = 35;
                                    break;
                                case 2:
                                case 3:
                                    ena[2] = 20;
                                    break;
                            }

                            encvx = 0;
                            encvy = 0;
                        }
                    }
                    break;
            }

            // Gravity applies in every state except the relocation, so the boss does not fall
            // while in state 3.
            if ((int)ena[1] != 3)
            {
                encvy -= 0.25f;
                // Falling speed is capped at 4.75 per call.
                if (encvy < -4.75f) encvy = -4.75f;
            }

            // The flag is true only when encvy is exactly -0.25 after gravity, as it is when it
            // entered this step at 0.
            OffsetLift(encvy == -0.25f);//旧床ズレ解除

            //慣性適用
            envx += encvx;
            // Velocity is added into the per-call displacement, which was cleared at the top of
            // the method.
            envy += encvy;

            // SHB resolves movement against the stage and leaves its results in its ret_ fields.
            SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);//ステージ当たり判定

            // All six results are copied back at once, straight after the call, so the boss's
            // position, velocity and floor state all come from the same collision pass.
            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
            enbv = SHB.ret_bv;
        }
        else DeadBoss();
    }
}
