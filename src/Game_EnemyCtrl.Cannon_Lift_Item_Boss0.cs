/*
 * Per-frame behaviour for the Cannon, Lift, Item and Boss_0 enemy kinds, all working on the shared
 * fields of Game_EnemyCtrl. Each routine runs one-time setup when ent is 0. It then sets the
 * sprite through anit and anic, and moves by writing encvx/encvy (own velocity) and envx/envy
 * (this frame's displacement, zeroed each frame). ena[0] is a spawn parameter that Cannon and Lift
 * read but never write, while ena[1] and ena[2] are reused per routine as anchor coordinates, mode
 * flags, state numbers or countdowns. Item and Boss_0 share one falling sequence: a gravity step,
 * then OffsetLift, then SHB.SpHitBG, whose ret_ fields are copied back into position, velocity,
 * enlift and enbv.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour
{
    // Cannon.
    void Cannon()
    {
        // Initialize.
        if (ent == 0)
        {
            // Start at rest; the cannon never moves, since envx/envy are also zeroed every frame
            // below.
            encvx = 0f;
            encvy = 0f;
            ena[1] = 0f;

            // The first shot is staggered at random in steps of 9 frames. On levels 0-1 the delay
            // is 1 to 226 (Random.Range(0, 26) yields 0..25); on levels 2-3 it is 1 to 136. Any
            // other level leaves ena[2] as spawned.
            switch (Game_WarpJudge.level)
            {
                case 0:
                case 1:
                    ena[2] = Random.Range(0, 26) * 9 + 1 + 0;
                    break;
                case 2:
                case 3:
                    ena[2] = Random.Range(0, 16) * 9 + 1 + 0;
                    break;
            }
            // With 16-unit tiles, a cannon at tile (31, 4) of stage 6 area 4, and every cannon in
            // stage 7 area 5, waits at least 75 frames before its first shot.
            if (Game_WarpJudge.stage == 6 && Game_WarpJudge.area == 4 && Mathf.FloorToInt(enx / 16) == 31 && Mathf.FloorToInt(eny / 16) == 4)
            {
                ena[2] = Mathf.Max(ena[2], 75);
            }
            if (Game_WarpJudge.stage == 7 && Game_WarpJudge.area == 5)
            {
                ena[2] = Mathf.Max(ena[2], 75);
            }
        }
        envx = 0f;
        envy = 0f;
        if (endie == false)
        {
            // ena[2] counts down by one per frame, and the cannon fires once it reaches 0 or
            // below.
            ena[2]--;
            if (ena[2] <= 0f)
            {
                soundM.sePlay(36, 0.375f * Title_ButtonCtrl.sevol);

                // ena[0] picks the muzzle side. 0 spawns at +12 y with angle value 12, 1 at −12 y
                // with 36, 2 at +12 x with 0, and 3 at −12 x with 24. These are the same
                // 48-steps-per-turn units Boss_0 derives from Atan2, where 12 steps is 90°. The
                // last value is 3.75 on levels 0-1 and 4.5 on levels 2-3. Other ena[0] values play
                // the sound but spawn nothing.
                switch ((int)ena[0])
                {
                    case 0:
                        enpEB.EnemyBorn(-1, 57, enx, eny + 12f, new GameObject[] { this.gameObject, null }, new float[] { 5f, 12f, (Mathf.Floor(Game_WarpJudge.level / 2) * 0.75f + 3.75f) });
                        break;
                    case 1:
                        enpEB.EnemyBorn(-1, 57, enx, eny - 12f, new GameObject[] { this.gameObject, null }, new float[] { 5f, 36f, (Mathf.Floor(Game_WarpJudge.level / 2) * 0.75f + 3.75f) });
                        break;
                    case 2:
                        enpEB.EnemyBorn(-1, 57, enx + 12f, eny, new GameObject[] { this.gameObject, null }, new float[] { 5f, 0f, (Mathf.Floor(Game_WarpJudge.level / 2) * 0.75f + 3.75f) });
                        break;
                    case 3:
                        enpEB.EnemyBorn(-1, 57, enx - 12f, eny, new GameObject[] { this.gameObject, null }, new float[] { 5f, 24f, (Mathf.Floor(Game_WarpJudge.level / 2) * 0.75f + 3.75f) });
                        break;
                }

                // Reload delay: levels 0-1 pick 186 to 222 frames (21..25 × 9 − 3), and levels 2-3
                // pick 96 to 132.
                switch (Game_WarpJudge.level)
                {
                    case 0:
                    case 1:
                        ena[2] = Random.Range(21, 26) * 9 - 3;
                        break;
                    case 2:
                    case 3:
                        ena[2] = Random.Range(11, 16) * 9 - 3;
                        break;
                }
            }
        }
        else
        {
            // Once endie is set, the cannon removes itself instead of counting down.
            DestroyEnemy(false);
        }
        return;
    }

    // Lift.
    void Lift()
    {
        float s;
        // v defaults to the current position, so a pattern that sets nothing (case 24) gives zero
        // velocity this frame.
        Vector2 v = new Vector2(enx, eny);

        // Initialize.
        if (ent == 0)
        {
            // The spawn position becomes the anchor that every path is measured from, which leaves
            // enx/eny free to move.
            ena[1] = enx;
            ena[2] = eny;

            // Circular paths 8 to 19 are moved onto their circle at the angle their formula gives
            // when s is 0, so the first frame does not jump. For example, case 19's −270° equals
            // 90°, which is why it shares π/2 with case 9. Straight paths already sit on the
            // anchor at s = 0, and cases 20 to 24 start where they spawned.
            switch ((int)ena[0] % 25)
            {
                case 8:
                case 14:
                    enx = ena[1] + Mathf.Cos(0f) * 64f;
                    eny = ena[2] + Mathf.Sin(0f) * 64f;
                    break;
                case 9:
                case 19:
                    enx = ena[1] + Mathf.Cos(1.5707964f) * 64f;
                    eny = ena[2] + Mathf.Sin(1.5707964f) * 64f;
                    break;
                case 10:
                case 18:
                    enx = ena[1] + Mathf.Cos(2.0943952f) * 64f;
                    eny = ena[2] + Mathf.Sin(2.0943952f) * 64f;
                    break;
                case 11:
                case 17:
                    enx = ena[1] + Mathf.Cos(Mathf.PI) * 64f;
                    eny = ena[2] + Mathf.Sin(Mathf.PI) * 64f;
                    break;
                case 12:
                case 16:
                    enx = ena[1] + Mathf.Cos(4.1887903f) * 64f;
                    eny = ena[2] + Mathf.Sin(4.1887903f) * 64f;
                    break;
                case 13:
                case 15:
                    enx = ena[1] + Mathf.Cos(4.712389f) * 64f;
                    eny = ena[2] + Mathf.Sin(4.712389f) * 64f;
                    break;
            }
            enSR.flipX = false;
            enSR.flipY = false;
        }

        // Animation.
        envx = 0f;
        envy = 0f;
        // The animation is a 60-frame loop. Frames 0 to 14 step through sprites 0 to 4, three
        // frames each, and sprite 0 holds for the remaining 45.
        anit[0] = (anit[0] + 1) % 60;
        if (anit[0] < 15)
        {
            anic = anit[0] / 3;
        }
        else
        {
            anic = 0;
        }
        enSR.sprite = Chr[anic];

        // Movement.
        s = ent;
        if (ena[0] >= 25f)
        {
            switch (Game_WarpJudge.level)
            {
                case 0:
                case 1:
                    s *= 1.5f;
                    break;
                case 2:
                case 3:
                    s *= 2f;
                    break;
            }
        }
        // Cases 0 to 7 shuttle along a line reaching 64 units either side of the anchor, with a
        // 256-frame period. While (s+64) % 256 < 128 the offset rises from −64 to +63, then it
        // falls back. At s = 0 the offset is −64 + 64 = 0, and at s = 64 it jumps to +64 and
        // starts decreasing. Cases 4 to 7 trace the same lines as 0 to 3 in the opposite
        // direction.
        switch ((int)ena[0] % 25)
        {
            case 0:
                if ((s + 64f) % 256f < 128f)
                {
                    v = new Vector2(ena[1] - 64f + (s + 64f) % 128f, ena[2]);
                }
                else
                {
                    v = new Vector2(ena[1] + 64f - (s + 64f) % 128f, ena[2]);
                }
                break;
            case 1:
                if ((s + 64f) % 256f < 128f)
                {
                    v = new Vector2(ena[1] - 64f + (s + 64f) % 128f, ena[2] - 64f + (s + 64f) % 128f);
                }
                else
                {
                    v = new Vector2(ena[1] + 64f - (s + 64f) % 128f, ena[2] + 64f - (s + 64f) % 128f);
                }
                break;
            case 2:
                if ((s + 64f) % 256f < 128f)
                {
                    v = new Vector2(ena[1], ena[2] - 64f + (s + 64f) % 128f);
                }
                else
                {
                    v = new Vector2(ena[1], ena[2] + 64f - (s + 64f) % 128f);
                }
                break;
            case 3:
                if ((s + 64f) % 256f < 128f)
                {
                    v = new Vector2(ena[1] + 64f - (s + 64f) % 128f, ena[2] - 64f + (s + 64f) % 128f);
                }
                else
                {
                    v = new Vector2(ena[1] - 64f + (s + 64f) % 128f, ena[2] + 64f - (s + 64f) % 128f);
                }
                break;
            case 4:
                if ((s + 64f) % 256f < 128f)
                {
                    v = new Vector2(ena[1] + 64f - (s + 64f) % 128f, ena[2]);
                }
                else
                {
                    v = new Vector2(ena[1] - 64f + (s + 64f) % 128f, ena[2]);
                }
                break;
            case 5:
                if ((s + 64f) % 256f < 128f)
                {
                    v = new Vector2(ena[1] + 64f - (s + 64f) % 128f, ena[2] + 64f - (s + 64f) % 128f);
                }
                else
                {
                    v = new Vector2(ena[1] - 64f + (s + 64f) % 128f, ena[2] - 64f + (s + 64f) % 128f);
                }
                break;
            case 6:
                if ((s + 64f) % 256f < 128f)
                {
                    v = new Vector2(ena[1], ena[2] + 64f - (s + 64f) % 128f);
                }
                else
                {
                    v = new Vector2(ena[1], ena[2] - 64f + (s + 64f) % 128f);
                }
                break;
            case 7:
                if ((s + 64f) % 256f < 128f)
                {
                    v = new Vector2(ena[1] - 64f + (s + 64f) % 128f, ena[2] + 64f - (s + 64f) % 128f);
                }
                else
                {
                    v = new Vector2(ena[1] + 64f - (s + 64f) % 128f, ena[2] - 64f + (s + 64f) % 128f);
                }
                break;
            case 8:
                // Cases 8 to 13 circle the anchor at radius 64, one degree per clock tick with the
                // angle increasing, starting at 0°, 90°, 120°, 180°, 240° and 270°. Cases 14 to 19
                // negate the angle, so they turn the other way from the mirrored start points.
                v = new Vector2(ena[1] + Mathf.Cos(s * Mathf.Deg2Rad) * 64f, ena[2] + Mathf.Sin(s * Mathf.Deg2Rad) * 64f);
                break;
            case 9:
                v = new Vector2(ena[1] + Mathf.Cos((s + 90f) * Mathf.Deg2Rad) * 64f, ena[2] + Mathf.Sin((s + 90f) * Mathf.Deg2Rad) * 64f);
                break;
            case 10:
                v = new Vector2(ena[1] + Mathf.Cos((s + 120f) * Mathf.Deg2Rad) * 64f, ena[2] + Mathf.Sin((s + 120f) * Mathf.Deg2Rad) * 64f);
                break;
            case 11:
                v = new Vector2(ena[1] + Mathf.Cos((s + 180f) * Mathf.Deg2Rad) * 64f, ena[2] + Mathf.Sin((s + 180f) * Mathf.Deg2Rad) * 64f);
                break;
            case 12:
                v = new Vector2(ena[1] + Mathf.Cos((s + 240f) * Mathf.Deg2Rad) * 64f, ena[2] + Mathf.Sin((s + 240f) * Mathf.Deg2Rad) * 64f);
                break;
            case 13:
                v = new Vector2(ena[1] + Mathf.Cos((s + 270f) * Mathf.Deg2Rad) * 64f, ena[2] + Mathf.Sin((s + 270f) * Mathf.Deg2Rad) * 64f);
                break;
            case 14:
                v = new Vector2(ena[1] + Mathf.Cos(-s * Mathf.Deg2Rad) * 64f, ena[2] + Mathf.Sin(-s * Mathf.Deg2Rad) * 64f);
                break;
            case 15:
                v = new Vector2(ena[1] + Mathf.Cos(-(s + 90f) * Mathf.Deg2Rad) * 64f, ena[2] + Mathf.Sin(-(s + 90f) * Mathf.Deg2Rad) * 64f);
                break;
            case 16:
                v = new Vector2(ena[1] + Mathf.Cos(-(s + 120f) * Mathf.Deg2Rad) * 64f, ena[2] + Mathf.Sin(-(s + 120f) * Mathf.Deg2Rad) * 64f);
                break;
            case 17:
                v = new Vector2(ena[1] + Mathf.Cos(-(s + 180f) * Mathf.Deg2Rad) * 64f, ena[2] + Mathf.Sin(-(s + 180f) * Mathf.Deg2Rad) * 64f);
                break;
            case 18:
                v = new Vector2(ena[1] + Mathf.Cos(-(s + 240f) * Mathf.Deg2Rad) * 64f, ena[2] + Mathf.Sin(-(s + 240f) * Mathf.Deg2Rad) * 64f);
                break;
            case 19:
                v = new Vector2(ena[1] + Mathf.Cos(-(s + 270f) * Mathf.Deg2Rad) * 64f, ena[2] + Mathf.Sin(-(s + 270f) * Mathf.Deg2Rad) * 64f);
                break;
            case 20:
                // Cases 20 and 21 drift toward +x or +y with no limit, at 0.5 per frame, or 1 when
                // ena[0] is 25 or more.
                if (ena[0] < 25f)
                {
                    v = new Vector2(enx + 0.5f, eny);
                }
                else
                {
                    v = new Vector2(enx + 1f, eny);
                }
                break;
            case 21:
                if (ena[0] < 25f)
                {
                    v = new Vector2(enx, eny + 0.5f);
                }
                else
                {
                    v = new Vector2(enx, eny + 1f);
                }
                break;
            case 22:
                // Case 22 moves 1.5 per frame toward y 48 while myMC.GetLift() returns this
                // object, or the second player's does when mychara[1] is not -1. Otherwise it
                // moves 0.5 per frame back toward y 168. Case 23 is the reverse. The second player
                // is looked up by name every frame.
                if (myMC.GetLift() == this.gameObject || (Game_WarpJudge.mychara[1] != -1 && GameObject.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>().GetLift() == this.gameObject))
                {
                    v = new Vector2(enx, Mathf.Max(eny - 1.5f, 48f));
                }
                else
                {
                    v = new Vector2(enx, Mathf.Min(eny + 0.5f, 168f));
                }
                break;
            case 23:
                if (myMC.GetLift() == this.gameObject || (Game_WarpJudge.mychara[1] != -1 && GameObject.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>().GetLift() == this.gameObject))
                {
                    v = new Vector2(enx, Mathf.Min(eny + 1.5f, 168f));
                }
                else
                {
                    v = new Vector2(enx, Mathf.Max(eny - 0.5f, 48f));
                }
                break;
            case 24:
                break;
        }

        // The path gives an absolute position, and its difference from the last frame becomes the
        // velocity. That velocity is also added to envx/envy, which were zeroed above.
        encvx = v.x - enx;
        encvy = v.y - eny;
        envx += encvx;
        envy += encvy;
        enx = v.x;
        eny = v.y;
    }

    // Item.
    void Item()
    {
        // Initialize.
        if (ent == 0)
        {
            // An ena[1] of 20 spawns the item fixed in place: ena[1] becomes 1, which skips all
            // movement below. Any other value is used as the horizontal launch speed, with a
            // 3.0625 upward pop, and ena[1] becomes 0 so the item falls.
            if (ena[1] == 20f)
            {
                encvx = 0f;
                encvy = 0f;
                ena[1] = 1f;
            }
            else
            {
                encvx = ena[1];
                encvy = 3.0625f;
                ena[1] = 0f;
            }
        }

        // Animation.
        envx = 0f;
        envy = 0f;
        // The animation is a 24-frame loop. Frames 0 to 11 show sprites 0 to 3 unflipped. Frames
        // 12 to 23 show (26 − t) / 3, that is 4, 4, 4, 3, … 1, mirrored, so the sequence plays
        // back flipped.
        anit[0] = (anit[0] + 1) % 24;
        if (anit[0] < 12)
        {
            anic = anit[0] / 3;
            enSR.flipX = false;
            enSR.flipY = false;
        }
        else
        {
            anic = (23 - anit[0] + 3) / 3;
            enSR.flipX = true;
            enSR.flipY = false;
        }
        enSR.sprite = Chr[anic];

        // Movement.
        if (ena[1] == 0f)
        {
            // Horizontal speed is cleared on the first frame the last SpHitBG result left vertical
            // speed at exactly 0, which ends the launch drift.
            if (encvy == 0f)
            {
                encvx = 0f;
            }
            // Gravity is 0.25 per frame, with downward speed capped at 4.5.
            encvy -= 0.25f;
            if (encvy < -4.5f)
            {
                encvy = -4.5f;
            }
            // The argument is true only when encvy was 0 before the gravity step, that is, when
            // SpHitBG had stopped vertical motion on the previous frame.
            OffsetLift(encvy == -0.25f);
            envx += encvx;
            envy += encvy;
            // SpHitBG receives the motion and the box (px, py, w, h). Its ret_ fields replace
            // position, velocity, enlift and enbv, and all six must be copied back because the
            // next frame starts from these fields.
            SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);
            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
            enbv = SHB.ret_bv;
        }
    }

    // Boss_0.
    void Boss_0()
    {
        // r holds the aim angle for shots fired in state 0.
        int r = 0;

        // Initialize.
        if (ent == 0)
        {
            // Life scales with level (120, 160, 200) and is passed to bgWJ.OnBoss together with
            // this object.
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
            bgWJ.OnBoss(0, this.gameObject, enlife);
            encvx = 0f;
            encvy = 0f;
            // ena[1] is the boss state and ena[2] its timer. The states are: 0 aims and fires, 1
            // charges horizontally, 2 waits to land, 3 skids with a low box, and 4 hops. State 0
            // counts down from 120, or from 105 on levels 2-3.
            ena[1] = 0f;
            switch (Game_WarpJudge.level)
            {
                case 0:
                case 1:
                    ena[2] = 120f;
                    break;
                case 2:
                case 3:
                    ena[2] = 105f;
                    break;
            }
        }

        // Animation.
        envx = 0f;
        envy = 0f;
        if (endie == false)
        {
            switch ((int)ena[1])
            {
                case 0:
                    // anit[0] is a turn counter from 0 to 7. It steps toward 7 while the player is
                    // to the right and toward 0 while the player is to the left; Mathf.Sign
                    // returns 1 for 0, so directly above counts as right. A value of −1, set by
                    // state 3, makes it snap straight to the end.
                    if (anit[0] == -1)
                    {
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1f && anit[0] < 7)
                        {
                            anit[0] = 7;
                        }
                        else
                        {
                            anit[0] = 0;
                        }
                    }
                    else
                    {
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1f && anit[0] < 7)
                        {
                            anit[0] = Mathf.Min(anit[0] + 1, 7);
                        }
                        else if (Mathf.Sign(myMC.GetPos().x - enx) == -1f && anit[0] > 0)
                        {
                            anit[0] = Mathf.Max(anit[0] - 1, 0);
                        }
                    }
                    anit[1] = -1;
                    anit[2] = -1;
                    anit[3] = -1;
                    // Turn frames 1 to 6 show sprite 2, and adding 100 marks it flipped relative
                    // to the side the player is on.
                    if (1 <= anit[0] && anit[0] < 4)
                    {
                        anic = 2;
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1f)
                        {
                            anic += 100;
                        }
                    }
                    else if (4 <= anit[0] && anit[0] < 7)
                    {
                        anic = 2;
                        if (Mathf.Sign(myMC.GetPos().x - enx) == -1f)
                        {
                            anic += 100;
                        }
                    }
                    else if (ena[2] > 94f)
                    {
                        // Once fully turned, the sprite follows the countdown. Sprites 17 to 22
                        // play before each of the three shots and reach 22 on firing ticks 86, 66
                        // and 46. For example, 93 and 94 show 18, and 81 to 86 show 22. From 95 up
                        // the sprite is 17, and at 40 and below sprite 1 holds.
                        anic = 17;
                    }
                    else if (ena[2] > 92f)
                    {
                        anic = 18;
                    }
                    else if (ena[2] > 90f)
                    {
                        anic = 19;
                    }
                    else if (ena[2] > 88f)
                    {
                        anic = 20;
                    }
                    else if (ena[2] > 86f)
                    {
                        anic = 21;
                    }
                    else if (ena[2] > 80f)
                    {
                        anic = 22;
                    }
                    else if (ena[2] > 74f)
                    {
                        anic = 17;
                    }
                    else if (ena[2] > 72f)
                    {
                        anic = 18;
                    }
                    else if (ena[2] > 70f)
                    {
                        anic = 19;
                    }
                    else if (ena[2] > 68f)
                    {
                        anic = 20;
                    }
                    else if (ena[2] > 66f)
                    {
                        anic = 21;
                    }
                    else if (ena[2] > 60f)
                    {
                        anic = 22;
                    }
                    else if (ena[2] > 54f)
                    {
                        anic = 17;
                    }
                    else if (ena[2] > 52f)
                    {
                        anic = 18;
                    }
                    else if (ena[2] > 50f)
                    {
                        anic = 19;
                    }
                    else if (ena[2] > 48f)
                    {
                        anic = 20;
                    }
                    else if (ena[2] > 46f)
                    {
                        anic = 21;
                    }
                    else if (ena[2] > 40f)
                    {
                        anic = 22;
                    }
                    else
                    {
                        anic = 1;
                    }
                    break;
                case 1:
                case 2:
                    if (anit[0] == -1)
                    {
                        if (encvx >= 0f && anit[0] < 7)
                        {
                            anit[0] = 7;
                        }
                        else
                        {
                            anit[0] = 0;
                        }
                    }
                    else
                    {
                        if (encvx >= 0f && anit[0] < 7)
                        {
                            anit[0] = Mathf.Min(anit[0] + 1, 7);
                        }
                        else if (encvx < 0f && anit[0] > 0)
                        {
                            anit[0] = Mathf.Max(anit[0] - 1, 0);
                        }
                    }
                    // While moving, anit[1] loops 0 to 15, so sprites 3 to 10 each show for two
                    // frames. Facing and turning follow encvx instead of the player.
                    anit[1] = (anit[1] + 1) % 16;
                    anit[2] = -1;
                    anit[3] = -1;
                    if (1 <= anit[0] && anit[0] < 4)
                    {
                        anic = 2;
                        if (encvx >= 0f)
                        {
                            anic += 100;
                        }
                    }
                    else if (4 <= anit[0] && anit[0] < 7)
                    {
                        anic = 2;
                        if (encvx < 0f)
                        {
                            anic += 100;
                        }
                    }
                    else
                    {
                        anic = anit[1] / 2 + 3;
                    }
                    break;
                case 3:
                    // Entering state 3 sets anit[2] to 13. It counts down through sprites 14 and
                    // 15 to 16 at 7, where it holds until the braking code lowers it once speed
                    // drops to 0.75 or less. It then shows 15 and 14 down to 0. Setting anit[0] to
                    // −1 makes the next state snap to its facing.
                    anit[0] = -1;
                    anit[1] = -1;
                    anit[3] = -1;
                    if (anit[2] > 10)
                    {
                        anic = 14;
                    }
                    else if (anit[2] > 7)
                    {
                        anic = 15;
                    }
                    else if (anit[2] > 6)
                    {
                        anic = 16;
                    }
                    else if (anit[2] > 3)
                    {
                        anic = 15;
                    }
                    else
                    {
                        anic = 14;
                    }
                    if (anit[2] != 7)
                    {
                        anit[2] = Mathf.Max(anit[2] - 1, 0);
                    }
                    break;
                case 4:
                    if (anit[0] == -1)
                    {
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1f && anit[0] < 7)
                        {
                            anit[0] = 7;
                        }
                        else
                        {
                            anit[0] = 0;
                        }
                    }
                    else
                    {
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1f && anit[0] < 7)
                        {
                            anit[0] = Mathf.Min(anit[0] + 1, 7);
                        }
                        else if (Mathf.Sign(myMC.GetPos().x - enx) == -1f && anit[0] > 0)
                        {
                            anit[0] = Mathf.Max(anit[0] - 1, 0);
                        }
                    }
                    anit[1] = -1;
                    anit[2] = -1;
                    if (1 <= anit[0] && anit[0] < 4)
                    {
                        anic = 2;
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1f)
                        {
                            anic += 100;
                        }
                    }
                    else if (4 <= anit[0] && anit[0] < 7)
                    {
                        anic = 2;
                        if (Mathf.Sign(myMC.GetPos().x - enx) == -1f)
                        {
                            anic += 100;
                        }
                    }
                    else if (encvy == 0f)
                    {
                        // On the ground the sprite is 14. After a hop sets anit[3] to 6, rising
                        // shows 11 for three frames and then 12. Falling shows 11 for up to three
                        // more frames until anit[3] reaches 0, then 13.
                        anic = 14;
                    }
                    else if (encvy >= 0f)
                    {
                        if (anit[3] > 3)
                        {
                            anic = 11;
                        }
                        else
                        {
                            anic = 12;
                        }
                        anit[3] = Mathf.Max(anit[3] - 1, 3);
                    }
                    else
                    {
                        if (anit[3] > 0)
                        {
                            anic = 11;
                        }
                        else
                        {
                            anic = 13;
                        }
                        anit[3] = Mathf.Max(anit[3] - 1, 0);
                    }
                    break;
            }
            // anic keeps the sprite index in its last two digits, and an odd anic / 100 means
            // flipX, an odd anic / 200 flipY. The next switch then inverts flipX when the player
            // is to the left (states 0 and 4) or when moving left (states 1 to 3). As a result,
            // turn frames 1 to 3 always end mirrored and frames 4 to 6 never do, whichever way the
            // boss turns.
            enSR.sprite = Chr[anic % 100];
            enSR.flipX = (anic / 100) % 2 == 1;
            enSR.flipY = (anic / 200) % 2 == 1;
            switch ((int)ena[1])
            {
                case 0:
                case 4:
                    enSR.flipX = enSR.flipX ^ Mathf.Sign(myMC.GetPos().x - enx) == -1f;
                    break;
                case 1:
                case 2:
                case 3:
                    enSR.flipX = enSR.flipX ^ encvx < 0f;
                    break;
            }
        }
        else
        {
            // While dying the boss shows sprite 0, mirrored when encvx is zero or positive.
            anic = 0;
            enSR.sprite = Chr[anic];
            enSR.flipX = encvx >= 0f;
            enSR.flipY = false;
        }

        // Movement.
        if (endie == false)
        {
            switch ((int)ena[1])
            {
                case 0:
                    // State 0 fires at ticks 86, 66 and 46. r is the angle to a point 2 units
                    // below the player's position, rounded to 48 steps per turn: straight right
                    // gives 0, straight above 12, straight left 24. Negative results are wrapped
                    // by adding 48. The shot spawns 10 units toward the player and 4 up.
                    ena[2]--;
                    if (ena[2] == 46f || ena[2] == 66f || ena[2] == 86f)
                    {
                        soundM.sePlay(15, 0.375f * Title_ButtonCtrl.sevol);

                        r = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y - 2f - eny, myMC.GetPos().x - enx) / Mathf.PI * 24f);
                        if (r < 0)
                        {
                            r += 48;
                        }

                        enpEB.EnemyBorn(-1, 57, enx + 10f * Mathf.Sign(myMC.GetPos().x - enx), eny + 4f, new GameObject[] { null, null }, new float[] { 5f, r, 3.5f });
                    }
                    else if (ena[2] == 0f || (Game_WarpJudge.level >= 2 && ena[2] == 20f))
                    {
                        // At 0, or at 20 on levels 2-3, there is a 20% chance to restart the
                        // countdown for another volley. Otherwise the boss charges toward the
                        // player at 4 units per frame (levels 0-1) or 5 (levels 2-3).
                        if (Random.value < 0.2f)
                        {
                            switch (Game_WarpJudge.level)
                            {
                                case 0:
                                case 1:
                                    ena[2] = 120f;
                                    break;
                                case 2:
                                case 3:
                                    ena[2] = 105f;
                                    break;
                            }
                        }
                        else
                        {
                            ena[1] = 1f;
                            ena[2] = 0f;
                            switch (Game_WarpJudge.level)
                            {
                                case 0:
                                case 1:
                                    encvx = Mathf.Sign(myMC.GetPos().x - enx) * 4f;
                                    break;
                                case 2:
                                case 3:
                                    encvx = Mathf.Sign(myMC.GetPos().x - enx) * 5f;
                                    break;
                            }
                            encvy = 0f;
                        }
                    }
                    break;
                case 1:
                    // State 1 charges until it is within 40 units of the player horizontally. It
                    // then enters state 3 with ena[2] = 1, meaning keep speed, starts the skid
                    // animation and swaps the collider to 28×16 at offset −8.
                    if (Mathf.Abs(myMC.GetPos().x - enx) < 40f)
                    {
                        anit[2] = 13;
                        ena[1] = 3f;
                        ena[2] = 1f;
                        switch (Game_WarpJudge.level)
                        {
                            case 0:
                            case 1:
                                encvx = Mathf.Sign(encvx) * 4f;
                                break;
                            case 2:
                            case 3:
                                encvx = Mathf.Sign(encvx) * 5f;
                                break;
                        }
                        px = 0f;
                        py = -8f;
                        w = 28f;
                        h = 16f;
                        enBC.offset = new Vector2(px, py);
                        enBC.size = new Vector2(w, h);
                    }
                    break;
                case 2:
                    // State 2 waits for vertical speed to read 0, then skids at 7 with the low box
                    // and ena[2] = 0, so braking starts at once.
                    if (encvy == 0f)
                    {
                        anit[2] = 13;
                        ena[1] = 3f;
                        ena[2] = 0f;
                        encvx = Mathf.Sign(encvx) * 7f;
                        px = 0f;
                        py = -8f;
                        w = 28f;
                        h = 16f;
                        enBC.offset = new Vector2(px, py);
                        enBC.size = new Vector2(w, h);
                    }
                    break;
                case 3:
                    // With ena[2] = 1 the skid keeps full speed until the player is behind the
                    // boss, meaning the sign of the gap differs from the direction of motion. It
                    // then switches to braking.
                    if (ena[2] == 1f)
                    {
                        if (Mathf.Sign(myMC.GetPos().x - enx) != Mathf.Sign(encvx))
                        {
                            ena[2] = 0f;
                        }
                    }
                    else if (ena[2] == 0f)
                    {
                        // Braking removes 0.125 per frame, so a speed that is a multiple of 0.125
                        // lands exactly on 0. From 4 that takes 32 frames, from 5 it takes 40, and
                        // from 7 it takes 56.
                        encvx = encvx - Mathf.Sign(encvx) * 0.125f;
                        if (anit[2] == 7 && Mathf.Abs(encvx) <= 0.75f)
                        {
                            anit[2]--;
                        }
                        if (encvx == 0f)
                        {
                            // On stopping, levels 0-1 always return to state 0. Levels 2-3 do so
                            // with probability 2/3 and otherwise enter state 4 with ena[2] of 6,
                            // 12 or 18 (Random.Range(1, 4) yields 1 to 3). Either way the upright
                            // 16×28 collider returns.
                            if (Game_WarpJudge.level < 2 || Random.value < 0.6666667f)
                            {
                                ena[1] = 0f;
                                switch (Game_WarpJudge.level)
                                {
                                    case 0:
                                    case 1:
                                        ena[2] = 120f;
                                        break;
                                    case 2:
                                    case 3:
                                        ena[2] = 105f;
                                        break;
                                }
                                encvx = 0f;
                                encvy = 0f;
                            }
                            else
                            {
                                ena[1] = 4f;
                                ena[2] = Random.Range(1, 4) * 6;
                                encvx = 0f;
                                encvy = 0f;
                            }
                            px = 0f;
                            py = -2f;
                            w = 16f;
                            h = 28f;
                            enBC.offset = new Vector2(px, py);
                            enBC.size = new Vector2(w, h);
                        }
                    }
                    break;
                case 4:
                    // State 4 counts down until ena[2] % 6 is 4, then hops with upward speed 6.375
                    // and a horizontal speed of the player's gap over 51, clamped to ±16. It holds
                    // that tick until it lands and then steps on. 51 is 2 × 6.375 / 0.25, the
                    // frames an uncapped arc needs to return to launch height. For example, ena[2]
                    // = 12 hops at 10 and at 4, then counts 3, 2, 1, 0 and returns to state 0; 6
                    // gives one hop and 18 gives three.
                    if (ena[2] % 6f != 4f)
                    {
                        ena[2]--;
                        if (ena[2] % 6f == 4f)
                        {
                            anit[3] = 6;
                            soundM.sePlay(43, 0.375f * Title_ButtonCtrl.sevol);
                            encvx = Mathf.Min(Mathf.Max((myMC.GetPos().x - enx) / 51f, -16f), 16f);
                            encvy = 6.375f;
                        }
                    }
                    if (ena[2] % 6f == 4f && encvy == 0f)
                    {
                        ena[2]--;
                        encvx = 0f;
                        encvy = 0f;
                    }
                    if (ena[2] == 0f)
                    {
                        ena[1] = 0f;
                        switch (Game_WarpJudge.level)
                        {
                            case 0:
                            case 1:
                                ena[2] = 120f;
                                break;
                            case 2:
                            case 3:
                                ena[2] = 105f;
                                break;
                        }
                        encvx = 0f;
                        encvy = 0f;
                    }
                    break;
            }
            // If a skid's SpHitBG result leaves encvy at exactly 5.625, the boss switches to state
            // 2. It keeps only a 0.03125 horizontal speed of the same sign, which preserves its
            // facing, and the upright box returns.
            if (ena[1] == 3f && encvy == 5.625f)
            {
                ena[1] = 2f;
                ena[2] = 0f;
                encvx = Mathf.Sign(encvx) * 0.03125f;
                px = 0f;
                py = -2f;
                w = 16f;
                h = 28f;
                enBC.offset = new Vector2(px, py);
                enBC.size = new Vector2(w, h);
            }
            // This is the same gravity step as Item: 0.25 per frame, capped at −4.5, with
            // OffsetLift told whether vertical speed was 0 beforehand.
            encvy -= 0.25f;
            if (encvy < -4.5f)
            {
                encvy = -4.5f;
            }
            OffsetLift(encvy == -0.25f);
            envx += encvx;
            envy += encvy;
            if (ena[1] == 3f)
            {
                // While skidding, SpHitBG receives enn + 100 instead of enn, together with the low
                // box set on entering state 3.
                SHB.SpHitBG(enn + 100, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);
            }
            else
            {
                SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);
            }
            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
            enbv = SHB.ret_bv;
        }
        else
        {
            // Once endie is set, all movement is handed to DeadBoss.
            DeadBoss();
        }
    }
}
