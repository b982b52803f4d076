/*
 * Runs the per-tick behaviour of bosses 6 and 7 as partial methods of the enemy controller. Each
 * method does its setup when ent is 0, then uses ena[1] as the current attack state and ena[2] as
 * that state's countdown or phase. It picks a sprite and flips from those values, advances the
 * state machine, and moves the boss by the constant velocity encvx/encvy. Bullets are spawned
 * through enpEB.EnemyBorn, sounds go through soundM, and DeadBoss takes over once endie is set.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour
{
  // ボス6
  private void Boss_6()
  {
    int i;

    // 初時行動
    if (ent == 0)
    {
      // Setup runs only when ent is 0: it starts the stage music and records its number in
      // Game_StageInit.obgm.
      soundM.bgmPlay(9, 0.25f * Title_ButtonCtrl.bgmvol);
      Game_StageInit.obgm = 9;

      // For columns 1 to 5, sets field entry fldw + i (with fldw as the row width, row 1) to 11
      // with no hit flag, draws chip 11 there, and spawns one type-70 enemy per column at x =
      // i*16+8 (24 for i=1, 88 for i=5), y = 24.
      for (i = 1; i < 6; i++)
      {
        // フィールド情報
        Game_StageInit.fld[Game_StageInit.fldw + i] = 11;
        Game_StageInit.fldhit[Game_StageInit.fldw + i] = 0;
        mainBGP.SetChip(i, 1, 11, 1, 1, 1);
        enpEB.EnemyBorn(-1, 70, i * 16 + 8, 24, new GameObject[2], new float[3]);
      }

      // Levels 2 and 3 share the same life; any other level leaves enlife as it was before this
      // call.
      switch (Game_WarpJudge.level)
      {
      case 0: enlife = 90; break;
      case 1: enlife = 120; break;
      case 2: enlife = 150; break;
      case 3: enlife = 150; break;
      }

      bgWJ.OnBoss(6, gameObject, enlife);

      encvx = 0;
      encvy = 0;
      // State 0 with a 120-tick countdown, so the first attack is chosen 120 ticks after setup.
      ena[1] = 0;
      ena[2] = 120;
    }
    // envx/envy are cleared every tick and then set from encvx/encvy before moving, so encvx/encvy
    // act as a per-tick displacement rather than an acceleration.
    envx = 0;
    envy = 0;

    if (!endie)
    {
      // 行動
      switch ((int)ena[1])
      {
      // anit[0] is a 0..7 turn counter: 0 faces the player on the left, 7 on the right, and -1
      // means unset.
      case 0:
        // カウント切替（移動）
        if (anit[0] == -1)
        {
          // When unset, the counter snaps straight to 7 or 0 so that no turning frames play.
          if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) { anit[0] = 7; }
          else { anit[0] = 0; }
        }
        else
        {
          // Otherwise it moves one step per tick toward 7 (player to the right) or 0 (player to
          // the left), so a full turn takes 7 ticks.
          if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) { anit[0] = Mathf.Min(anit[0] + 1, 7); }
          else if (Mathf.Sign(myMC.GetPos().x - enx) == -1 && anit[0] > 0) { anit[0] = Mathf.Max(anit[0] - 1, 0); }
        }

        // カウント切替（爪）
        anit[1] = (anit[1] + 1) % 12;

        // カウント切替
        anit[2] = -1;
        anit[3] = -1;
        anit[4] = -1;

        // 切羽
        if (1 <= anit[0] && anit[0] < 4) // 切替（移動）
        {
          // Counter values 1..6 show turn sprite 5, and adding 100 flips it mid-turn. At rest (0
          // or 7), the 12-step claw counter gives frames 2,2,2,3,3,3,4,4,4,3,3,3.
          anic = 5;
          if (Mathf.Sign(myMC.GetPos().x - enx) == 1) { anic += 100; }
        }
        else if (4 <= anit[0] && anit[0] < 7) // 切替（移動）
        {
          anic = 5;
          if (Mathf.Sign(myMC.GetPos().x - enx) == -1) { anic += 100; }
        }
        else if (anit[1] < 6) { anic = anit[1] / 3 + 2; } // 切替（爪）
        else { anic = (11 - anit[1]) / 3 + 3; } // 切替（爪）
        break;
      // Same turning logic as state 0, but the resting frames follow the transform countdown
      // instead of the claw cycle.
      case 1:
        // カウント切替（移動）
        if (anit[0] == -1)
        {
          if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) { anit[0] = 7; }
          else { anit[0] = 0; }
        }
        else
        {
          if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) { anit[0] = Mathf.Min(anit[0] + 1, 7); }
          else if (Mathf.Sign(myMC.GetPos().x - enx) == -1 && anit[0] > 0) { anit[0] = Mathf.Max(anit[0] - 1, 0); }
        }

        // カウント切替（爪）
        anit[1] = (anit[1] + 1) % 12;

        // カウント切替
        anit[2] = -1;
        anit[3] = -1;
        anit[4] = -1;

        // 切羽
        if (1 <= anit[0] && anit[0] < 4) // 切替（移動）
        {
          // Frames 16 to 21 step every 2 ticks of ena[2], from above 44 down to 36. For example,
          // ena[2] = 43 shows 17, and anything at 36 or below stays on 21.
          anic = 5;
          if (Mathf.Sign(myMC.GetPos().x - enx) == 1) { anic += 100; }
        }
        else if (4 <= anit[0] && anit[0] < 7) // 切替（移動）
        {
          anic = 5;
          if (Mathf.Sign(myMC.GetPos().x - enx) == -1) { anic += 100; }
        }
        else if (ena[2] > 44) { anic = 16; } // 切替（変形）
        else if (ena[2] > 42) { anic = 17; }
        else if (ena[2] > 40) { anic = 18; }
        else if (ena[2] > 38) { anic = 19; }
        else if (ena[2] > 36) { anic = 20; }
        else { anic = 21; }
        break;
      // During the jump, the boss faces the player only while encvx is 0 (the wind-up). Once it is
      // airborne, it faces its direction of travel.
      case 2:
        // カウント切替（移動, 方向）
        if (anit[0] == -1)
        {
          if (encvx == 0)
          {
            if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) { anit[0] = 7; }
            else { anit[0] = 0; }
          }
          else
          {
            if (encvx >= 0 && anit[0] < 7) { anit[0] = 7; }
            else { anit[0] = 0; }
          }
        }
        else
        {
          if (encvx == 0)
          {
            if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) { anit[0] = Mathf.Min(anit[0] + 1, 7); }
            else if (Mathf.Sign(myMC.GetPos().x - enx) == -1 && anit[0] > 0) { anit[0] = Mathf.Max(anit[0] - 1, 0); }
          }
          else
          {
            if (encvx >= 0 && anit[0] < 7) { anit[0] = Mathf.Min(anit[0] + 1, 7); }
            else if (encvx < 0 && anit[0] > 0) { anit[0] = Mathf.Max(anit[0] - 1, 0); }
          }
        }

        // カウント切替
        anit[1] = -1;
        anit[3] = -1;
        anit[4] = -1;

        // 切羽
        if (1 <= anit[0] && anit[0] < 4) // 切替（移動）
        {
          anic = 5;
          if (encvx == 0)
          {
            if (Mathf.Sign(myMC.GetPos().x - enx) == 1) { anic += 100; }
          }
          else if (encvx >= 0) { anic += 100; }
        }
        else if (4 <= anit[0] && anit[0] < 7) // 切替（移動）
        {
          anic = 5;
          if (encvx == 0)
          {
            if (Mathf.Sign(myMC.GetPos().x - enx) == -1) { anic += 100; }
          }
          else if (encvx < 0) { anic += 100; }
        }
        else if (encvy == 0) { anic = 6; } // 切替（上昇）
        else if (encvy <= 0) // 切替（上昇）
        {
          // anit[2] is set to 6 when the jump starts. While encvy is negative, frame 6 shows at 6,
          // 5 and 4, then frame 8 holds at the floor of 3.
          if (anit[2] > 3) { anic = 6; }
          else { anic = 8; }
          anit[2] = Mathf.Max(anit[2] - 1, 3);
        }
        else
        {
          // After encvy turns positive, the counter runs from 3 down to 0: frame 6 shows for three
          // more ticks, then frame 7.
          if (anit[2] > 0) { anic = 6; }
          else { anic = 7; }
          anit[2] = Mathf.Max(anit[2] - 1, 0);
        }
        break;
      case 3:
      case 4:
        // ena[2] equal to 1 is the fast return pass of the wave attack. anit[3] cycles 0..5,
        // giving frames 14,14,14,15,15,15; the other phases reuse the claw cycle.
        if (ena[2] == 1.0f)
        {
          // カウント切替
          anit[0] = -1;
          anit[1] = -1;
          anit[2] = -1;
          anit[3] = (anit[3] + 1) % 6;
          anit[4] = -1;

          // 切羽
          anic = anit[3] / 3 + 14; // 切替（天秤）
        }
        else
        {
          // カウント切替
          anit[0] = -1;
          anit[1] = (anit[1] + 1) % 12;
          anit[2] = -1;
          anit[3] = -1;
          anit[4] = -1;

          // 切羽
          if (anit[1] < 6) { anic = anit[1] / 3 + 2; } // 切替（爪）
          else { anic = (11 - anit[1]) / 3 + 3; } // 切替（爪）
        }
        break;
      case 5:
      case 6:
        // ena[2] equal to 1 is the slow firing pass of the gust attack, and it plays a 16-step
        // spin instead of the claws.
        if (ena[2] == 1.0f)
        {
          // カウント切替
          anit[0] = -1;
          anit[1] = -1;
          anit[2] = -1;
          anit[3] = (anit[3] + 1) % 6;
          // Moving right counts up and anything else counts down; an unset counter starts from 2,
          // so its first value is 1.
          if (encvx > 0) { anit[4] = (anit[4] + 1) % 16; } // 方向
          else
          {
            if (anit[4] == -1) { anit[4] = 2; }
            anit[4] = (anit[4] + 15) % 16; // 方向
          }

          // 切羽
          if (anit[4] < 8) { anic = anit[4] / 2 + 9; } // 方向
          else { anic = (15 - anit[4]) / 2 + 110; } // 方向
        }
        else
        {
          // カウント切替
          anit[0] = -1;
          anit[1] = (anit[1] + 1) % 12;
          anit[2] = -1;
          anit[3] = -1;
          anit[4] = -1;

          // 切羽
          if (anit[1] < 6) { anic = anit[1] / 3 + 2; } // 切替（爪）
          else { anic = (11 - anit[1]) / 3 + 3; } // 切替（爪）
        }
        break;
      }

      // スプライト（反転）
      enSR.sprite = Chr[anic % 100];
      // anic packs the sprite index in its last two digits and the flips in the hundreds: for 110,
      // sprite 10 is drawn with flipX because (110/100)%2 is 1.
      enSR.flipX = (anic / 100) % 2 == 1;
      enSR.flipY = (anic / 200) % 2 == 1;
      switch ((int)ena[1])
      {
      case 0:
      // The facing flip is XORed on top, so a turn frame that was already flipped by +100 is
      // turned back when the boss faces left.
      case 1: enSR.flipX ^= Mathf.Sign(myMC.GetPos().x - enx) == -1; break; // 反転
      case 2:
        if (encvx == 0) { enSR.flipX ^= Mathf.Sign(myMC.GetPos().x - enx) == -1; } // 反転
        else { enSR.flipX ^= encvx < 0; } // 反転
        break;
      case 3:
      case 4: enSR.flipX ^= encvx < 0; break; // 反転
      // The spin frames carry their own flip, so the travel-direction flip is applied only outside
      // the firing pass.
      case 5:
      case 6: if (ena[2] != 1.0f) { enSR.flipX ^= encvx < 0; } break; // 反転
      }
    }
    else
    {
      // スプライト（反転）
      if (eny - 16 <= 32)
      {
        // 切羽
        anic = 1; // 切替
        // The death frame depends on height: at eny - 16 <= 32 sprite 1 is used with the previous
        // flips kept, otherwise sprite 0 with flipX from the horizontal direction.
        enSR.sprite = Chr[anic];
      }
      else
      {
        // 切羽
        anic = 0; // 切替
        enSR.sprite = Chr[anic];
        enSR.flipX = encvx >= 0;
        enSR.flipY = false;
      }
    }

    if (!endie)
    {
      // ボス行動
      switch ((int)ena[1])
      {
      case 0: // 周回
        // Between attacks, the boss drifts toward the player and counts ena[2] down to the next
        // attack choice.
        ena[2]--;

        switch (Game_WarpJudge.level)
        {
        case 0:
        case 1: // 難易度（普通, 難しい）
          // Speed changes by 0.0625 per tick toward the player's side and is clamped. Going from 0
          // to the 1.75 cap takes 28 ticks, and reversing from -1.75 to +1.75 takes 56.
          if (Mathf.Sign(myMC.GetPos().x - enx) == 1) { encvx = Mathf.Min(encvx + 0.0625f, 1.75f); }
          else { encvx = Mathf.Max(encvx - 0.0625f, -1.75f); }
          break;
        case 2:
        case 3: // 難易度（非常に難しい, 超難しい）
          if (Mathf.Sign(myMC.GetPos().x - enx) == 1) { encvx = Mathf.Min(encvx + 0.0625f, 2.5f); }
          else { encvx = Mathf.Max(encvx - 0.0625f, -2.5f); }
          break;
        }

        if (ena[2] == 0)
        {
          // One random draw picks the attack. The countdown values set here are the lengths used
          // by states 1 and 2 below.
          float a = Random.value;

          switch (Game_WarpJudge.level)
          {
          case 0:
          case 1: // 難易度（普通, 難しい）
            // Levels 0 and 1: below 0.375 transform, below 0.75 jump, otherwise wave. That gives
            // 37.5%, 37.5% and 25%.
            if (a < 0.375f)
            {
              ena[1] = 1;
              ena[2] = 61;

              encvx = 0;
              encvy = 0;
            }
            else if (a < 0.75f)
            {
              anit[2] = 6;
              ena[1] = 2;
              ena[2] = 26;

              encvx = 0;
              encvy = 0;
            }
            else
            {
              soundM.sePlay(38, 0.375f * Title_ButtonCtrl.sevol);

              // fldw*8 is half the field width in the 16-pixel tile units used below. The boss
              // first runs out through the nearer edge: state 3 goes left, state 4 goes right.
              if (enx < Game_StageInit.fldw * 8) { ena[1] = 3; }
              else { ena[1] = 4; }
              ena[2] = 2;

              switch ((int)ena[1])
              {
              case 3: encvx = -2.75f; break;
              case 4: encvx = 2.75f; break;
              }
              encvy = 0;
            }
            break;
          case 2:
          case 3: // 難易度（非常に難しい, 超難しい）
            // Levels 2 and 3: 30% transform, 30% jump, 20% wave, 20% gust, with shorter wind-ups
            // (51 and 11) and faster runs.
            if (a < 0.3f)
            {
              ena[1] = 1;
              ena[2] = 51;

              encvx = 0;
              encvy = 0;
            }
            else if (a < 0.6f)
            {
              anit[2] = 6;
              ena[1] = 2;
              ena[2] = 11;
              encvx = 0;
              encvy = 0;
            }
            else if (a < 0.8f)
            {
              soundM.sePlay(38, 0.375f * Title_ButtonCtrl.sevol);

              if (enx < Game_StageInit.fldw * 8) { ena[1] = 3; }
              else { ena[1] = 4; }
              ena[2] = 2;

              switch ((int)ena[1])
              {
              case 3: encvx = -3.5f; break;
              case 4: encvx = 3.5f; break;
              }
              encvy = 0;
            }
            else
            {
              // The gust uses states 5 and 6, chosen by side in the same way as the wave, and
              // leaves at 4.25 per tick.
              soundM.sePlay(38, 0.375f * Title_ButtonCtrl.sevol);

              if (enx < Game_StageInit.fldw * 8) { ena[1] = 5; }
              else { ena[1] = 6; }
              ena[2] = 2;

              switch ((int)ena[1])
              {
              case 5: encvx = -4.25f; break;
              case 6: encvx = 4.25f; break;
              }
              encvy = 0;
            }
            break;
          }
        }
        break;
      case 1: // 変形
        ena[2]--;

        // A single shot is fired when the countdown reaches 36. That is 25 ticks into the 61-tick
        // version and 15 ticks into the 51-tick version.
        if (ena[2] == 36)
        {
          soundM.sePlay(18, 0.375f * Title_ButtonCtrl.sevol);

          // Converts the angle to the player's aim point (two units below the reported y) into one
          // of 48 steps of 7.5 degrees. Atan2/PI*24 lies in -24..24 and negatives are wrapped, so
          // a player straight along +x gives 0 and a player straight along +y gives 12.
          i = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y - 2 - eny, myMC.GetPos().x - enx) / Mathf.PI * 24);
          if (i < 0) { i += 48; }

          switch (Game_WarpJudge.level)
          {
          case 0:
          case 1: // 難易度（普通, 難しい）
            // The shot starts 10 units toward the player's side and 4 above the boss. Only the
            // speed differs by level.
            enpEB.EnemyBorn(-1, 57, enx + 10 * Mathf.Sign(myMC.GetPos().x - enx), eny + 4, new GameObject[2], new float[3] { 13, i, 5.25f });
            break;
          case 2:
          case 3: // 難易度（非常に難しい, 超難しい）
            enpEB.EnemyBorn(-1, 57, enx + 10 * Mathf.Sign(myMC.GetPos().x - enx), eny + 4, new GameObject[2], new float[3] { 13, i, 7.25f });
            break;
          }
        }
        else if (ena[2] == 0 || (Game_WarpJudge.level >= 2 && ena[2] == 10))
        {
          // On levels 2 and 3, the transform ends at 10 instead of 0, so it lasts 41 ticks rather
          // than 61.
          ena[1] = 0;
          switch (Game_WarpJudge.level)
          {
          case 0:
          // Random.Range with ints excludes its maximum, so the next idle time is 60 to 150 ticks
          // in steps of 5. Both level branches are the same.
          case 1: ena[2] = Random.Range(0, 19) * 5 + 60; break;
          case 2:
          case 3: ena[2] = Random.Range(0, 19) * 5 + 60; break;
          }

          encvx = 0;
          encvy = 0;
        }
        break;
      case 2: // 暗雲
        // The countdown is a stationary wind-up. On the tick it reaches 0, the jump starts toward
        // the player with vertical speed -6.375.
        if (ena[2] > 0)
        {
          ena[2]--;

          if (ena[2] == 0)
          {
            switch (Game_WarpJudge.level)
            {
            case 0:
            case 1: encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2; break;
            case 2:
            case 3: encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2.25f; break;
            }
            encvy = -6.375f;
          }
        }

        if (ena[2] == 0)
        {
          // The second check runs on that same tick, so the first applied vertical speed is -6.25.
          // After 102 steps of 0.125 the speed reaches 6.375, and the jump ends symmetrically.
          encvy += 0.125f;

          if (encvy >= 6.375)
          {
            ena[1] = 0;
            switch (Game_WarpJudge.level)
            {
            case 0:
            case 1: ena[2] = Random.Range(0, 19) * 5 + 60; break;
            case 2:
            case 3: ena[2] = Random.Range(0, 19) * 5 + 60; break;
            }

            encvx = 0;
            encvy = 0;
          }
        }
        break;
      case 3:
      case 4: // 波動（初期化）
        // ena[2] is a phase rather than a timer here: 2 runs out through the near edge, 1 crosses
        // back fast, and 0 returns to the field. Each phase changes only when its edge test
        // passes.
        if (ena[2] == 2)
        {
          // The edges are x < -32 on the left and x >= (fldw+2)*16 on the right, that is, two
          // tiles past the field on either side.
          if ((ena[1] == 3 && enx < -32) || (ena[1] == 4 && (Game_StageInit.fldw + 2) * 16 <= enx))
          {
            soundM.sePlay(39, 0.375f * Title_ButtonCtrl.sevol);
            ena[2]--;

            switch ((int)ena[1])
            {
            case 3: encvx = 1; break;
            case 4: encvx = -1; break;
            }
            switch (Game_WarpJudge.level)
            {
            case 0:
            case 1: encvx *= 6; break;
            case 2:
            case 3: encvx *= 8; break;
            }
            encvy = 0;
            // The fast pass is shifted 160 units in y and uses a wide 28x16 box. The next phase
            // undoes the shift and restores a 16x28 box at offset -2.
            eny -= 160;

            // 足判定 [オフセット横, オフセット縦, サイズ横, サイズ縦]
            px = 0;
            py = 0;
            w = 28;
            h = 16;
            enBC.offset = new Vector2(px, py);
            enBC.size = new Vector2(w, h);
          }
        }
        else if (ena[2] == 1)
        {
          // Exit is through the edge opposite the first one, and the return speed points back in
          // the original direction.
          if ((ena[1] == 3 && (Game_StageInit.fldw + 2) * 16 <= enx) || (ena[1] == 4 && enx < -32))
          {
            ena[2]--;

            switch ((int)ena[1])
            {
            case 3: encvx = -1; break;
            case 4: encvx = 1; break;
            }
            switch (Game_WarpJudge.level)
            {
            case 0:
            case 1: encvx *= 2.75f; break;
            case 2:
            case 3: encvx *= 3.5f; break;
            }
            encvy = 0;
            eny += 160;

            // 足判定 [オフセット横, オフセット縦, サイズ横, サイズ縦]
            px = 0;
            py = -2;
            w = 16;
            h = 28;
            enBC.offset = new Vector2(px, py);
            enBC.size = new Vector2(w, h);
          }
        }
        else if (ena[2] == 0)
        {
          // The run stops 8 tiles inside the far edge it came back from: before (fldw-8)*16 for
          // state 3, or from 128 onward for state 4.
          if ((ena[1] == 3 && enx < (Game_StageInit.fldw - 8) * 16) || (ena[1] == 4 && 128 <= enx))
          {
            ena[1] = 0;
            switch (Game_WarpJudge.level)
            {
            case 0:
            case 1: ena[2] = Random.Range(0, 19) * 5 + 60; break;
            case 2:
            case 3: ena[2] = Random.Range(0, 19) * 5 + 60; break;
            }

            encvx = 0;
            encvy = 0;
          }
        }
        break;
      case 5:
      case 6: // 突風（初期化）
        // The gust follows the same three-phase edge pattern as the wave, without changing the
        // collider. Its middle pass is slower and offset by 96 instead of 160.
        if (ena[2] == 2)
        {
          if ((ena[1] == 5 && enx < -32) || (ena[1] == 6 && (Game_StageInit.fldw + 2) * 16 <= enx))
          {
            ena[2]--;

            switch ((int)ena[1])
            {
            case 5: encvx = 1.75f; break;
            case 6: encvx = -1.75f; break;
            }
            encvy = 0;
            eny -= 96;
            // ena[3] stores ent + 1 as the reference tick, and the firing pass counts elapsed time
            // from it.
            ena[3] = ent + 1;
          }
        }
        else if (ena[2] == 1)
        {
          if ((ent - (int)ena[3]) % 60 == 0)
          { soundM.sePlay(49, 0.375f * Title_ButtonCtrl.sevol); }
          // Sound 49 plays every 60 elapsed ticks. Within each 40-tick block, shots fire only in
          // the 8-tick slots 2, 3 and 4 (elapsed 16, 24 and 32). Their direction value is fixed at
          // 36 instead of an aimed index.
          if ((ent - (int)ena[3]) % 8 == 0 && ((ent - (int)ena[3]) / 8) % 5 >= 2)
          { enpEB.EnemyBorn(-1, 57, enx, eny, new GameObject[2], new float[3] { 14, 36, 2.75f }); }

          if ((ena[1] == 5 && (Game_StageInit.fldw + 2) * 16 <= enx) || (ena[1] == 6 && enx < -32))
          {
            ena[2]--;

            switch ((int)ena[1])
            {
            case 5: encvx = -4.25f; break;
            case 6: encvx = 4.25f; break;
            }
            encvy = 0;
            eny += 96;
          }
        }
        else if (ena[2] == 0)
        {
          // Same stopping points as the wave, after which the boss returns to drifting with a new
          // random idle time.
          if ((ena[1] == 5 && enx < (Game_StageInit.fldw - 8) * 16) || (ena[1] == 6 && 128 <= enx))
          {
            ena[1] = 0;
            switch (Game_WarpJudge.level)
            {
            case 0:
            case 1: ena[2] = Random.Range(0, 19) * 5 + 60; break;
            case 2:
            case 3: ena[2] = Random.Range(0, 19) * 5 + 60; break;
            }

            encvx = 0;
            encvy = 0;
          }
        }
        break;
      }

      // Movement runs after the state update, so a velocity set or cleared above takes effect on
      // this same tick.
      envx += encvx;
      envy += encvy;

      enx += envx;
      eny += envy;
    }
    else { DeadBoss(); }
  }

  // ボス7
  private void Boss_7()
  {
    int i;
    float f;

    // 初時行動
    if (ent == 0)
    {
      // Boss 7 setup: life by level, sound 22, the boss placed at the horizontal centre, and state
      // 0 with 40 ticks left. The fade-in therefore starts partway through.
      switch (Game_WarpJudge.level)
      {
      case 0: enlife = 120; break;
      case 1: enlife = 160; break;
      case 2: enlife = 200; break;
      case 3: enlife = 200; break;
      }

      bgWJ.OnBoss(7, gameObject, enlife);
      soundM.sePlay(22, 0.375f * Title_ButtonCtrl.sevol);

      encvx = 0;
      encvy = 0;
      enx = Game_StageInit.fldw * 8;
      ena[1] = 0;
      ena[2] = 40;

      // eng is true in states 0 and 2 and false only during the chase in state 1.
      eng = true;
    }
    envx = 0;
    envy = 0;

    // スプライト（反転）
    if (!endie)
    {
      if ((int)ena[1] == 0)
      {
        // In state 0, the frame follows ena[2] in 3-tick bands: 2 up to 11 from 80 down to 48,
        // then back down to 1. Starting from 40, the first frame is 8.
        if (ena[2] > 77) { anic = 2; }
        else if (ena[2] > 74) { anic = 3; }
        else if (ena[2] > 71) { anic = 4; }
        else if (ena[2] > 68) { anic = 5; }
        else if (ena[2] > 65) { anic = 6; }
        else if (ena[2] > 62) { anic = 7; }
        else if (ena[2] > 59) { anic = 8; }
        else if (ena[2] > 56) { anic = 9; }
        else if (ena[2] > 53) { anic = 10; }
        else if (ena[2] > 47) { anic = 11; }
        else if (ena[2] > 44) { anic = 10; }
        else if (ena[2] > 41) { anic = 9; }
        else if (ena[2] > 38) { anic = 8; }
        else if (ena[2] > 35) { anic = 7; }
        else if (ena[2] > 32) { anic = 6; }
        else if (ena[2] > 29) { anic = 5; }
        else if (ena[2] > 26) { anic = 4; }
        else if (ena[2] > 23) { anic = 3; }
        else if (ena[2] > 20) { anic = 2; }
        else { anic = 1; }
      }
      else { anic = 1; }
      enSR.sprite = Chr[anic % 100];
      enSR.flipX = (anic / 100) % 2 == 1;
      enSR.flipY = (anic / 200) % 2 == 1;
    }
    else
    {
      // Once dead, sprite 0 is shown unflipped every tick, and DeadBoss runs below.
      anic = 0;
      enSR.sprite = Chr[anic];
      enSR.flipX = false;
      enSR.flipY = false;
    }

    if (!endie)
    {
      // ボス行動
      switch ((int)ena[1])
      {
      case 0:
        // State 0 is the vanish-and-reappear cycle, entered with ena[2] = 80 after each attack.
        ena[2]--;

        // At 79 enhitt[0] is cleared, and it is set back to 1 when the state ends.
        if (ena[2] == 50 || ena[2] == 79)
        { soundM.sePlay(22, 0.375f * Title_ButtonCtrl.sevol); }

        if (ena[2] == 79)
        {
          // キャラ判定
          enhitt[0] = 0;
        }
        else if (ena[2] == 50)
        {
          // The teleport happens halfway, at 50. Both ranges exclude their maximum, so x runs from
          // 56 to (fldw*2-7)*8 and y from 112 to (fldh*2-6)*8, in steps of 8.
          enx = Random.Range(7, Game_StageInit.fldw * 2 - 6) * 8;
          eny = Random.Range(14, Game_StageInit.fldh * 2 - 5) * 8;
        }
        else if (ena[2] == 0 || (Game_WarpJudge.level >= 2 && ena[2] == 15))
        {
          // キャラ判定
          enhitt[0] = 1;

          // 出現パターン
          if (Game_WarpJudge.level < 2 || Random.value < 5f / 6)
          {
            // Levels 0 and 1 always chase. Levels 2 and 3 chase with probability 5/6 and otherwise
            // charge, and they leave state 0 at 15 instead of 0.
            ena[1] = 1;
            // The chase lasts 105 to 150 ticks, in steps of 5.
            ena[2] = Random.Range(0, 10) * 5 + 105;

            // The chase direction is aimed once, at 4 units below the player's position, and kept
            // for the whole state at speed 1 or 1.5.
            f = Mathf.Atan2(myMC.GetPos().y - 4 - eny, myMC.GetPos().x - enx);
            switch (Game_WarpJudge.level)
            {
            case 0:
            case 1: encvx = Mathf.Cos(f) * 1; encvy = Mathf.Sin(f) * 1; break;
            case 2:
            case 3: encvx = Mathf.Cos(f) * 1.5f; encvy = Mathf.Sin(f) * 1.5f; break;
            }

            eng = false;
          }
          else
          {
            // The charge waits 75 ticks on levels 0 and 1, or 60 on levels 2 and 3. Both end with
            // a 45-tick back-off before the dash.
            ena[1] = 2;
            switch (Game_WarpJudge.level)
            {
            case 0:
            case 1: ena[2] = 75; break;
            case 2:
            case 3: ena[2] = 60; break;
            }

            encvx = 0;
            encvy = 0;
            eng = true;
          }
        }
        break;
      case 1:
        // The chase ends when time runs out or when the boss leaves x in [16, (fldw-1)*16) or y in
        // [0, 240). Either way it returns to the full 80-tick vanish cycle.
        ena[2]--;

        // フィールド判定
        if (ena[2] == 0 || enx < 16 || (Game_StageInit.fldw - 1) * 16 <= enx || eny < 0 || 240 <= eny)
        {
          ena[1] = 0;
          ena[2] = 80;

          encvx = 0;
          encvy = 0;

          eng = true;
        }
        break;
      case 2:
        // After the countdown reaches 0 it stays there, so the dash goes on until the bounds check
        // below stops it.
        if (ena[2] > 0)
        {
          ena[2]--;

          // 波動
          if (ena[2] == 45)
          {
            soundM.sePlay(38, 0.375f * Title_ButtonCtrl.sevol);

            // At 45 the boss backs away from the player's aim point at speed 1.
            f = Mathf.Atan2(myMC.GetPos().y - 4 - eny, myMC.GetPos().x - enx);
            encvx = -Mathf.Cos(f) * 1f;
            encvy = -Mathf.Sin(f) * 1f;
          }
          else if (ena[2] == 0)
          {
            soundM.sePlay(39, 0.375f * Title_ButtonCtrl.sevol);

            switch (Game_WarpJudge.level)
            {
            case 0:
            // Multiplying by -6 or -8 reverses the back-off into a dash toward the player at 6 or
            // 8 per tick, along the line aimed at tick 45.
            case 1: encvx *= -6; encvy *= -6; break;
            case 2:
            case 3: encvx *= -8; encvy *= -8; break;
            }
          }
        }

        // フィールド判定
        if (enx < 16 || (Game_StageInit.fldw - 1) * 16 <= enx || eny < 0 || 240 <= eny)
        {
          ena[1] = 0;
          ena[2] = 80;

          encvx = 0;
          encvy = 0;

          eng = true;
        }
        break;
      case 3: // 炎弾 拡散
        // States 3, 4 and 5 share one timing: their shots fire in the last 30 to 42 ticks of the
        // countdown, and the state ends at 0.
        ena[2]--;

        if (ena[2] == 30)
        {
          soundM.sePlay(15, 0.375f * Title_ButtonCtrl.sevol);

          i = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y - 2 - eny, myMC.GetPos().x - enx) / Mathf.PI * 24);
          if (i < 0) { i += 48; }

          switch (Game_WarpJudge.level)
          {
          case 0:
          case 1:
            // With the same 48-step aim index as above, the four shots go at ±2 and ±6 steps
            // around the aim (for i = 0: 42, 46, 2 and 6), so none goes straight at the player.
            enpEB.EnemyBorn(-1, 57, enx, eny, new GameObject[2], new float[3] { 2, (i + 42) % 48, 3.25f });
            enpEB.EnemyBorn(-1, 57, enx, eny, new GameObject[2], new float[3] { 2, (i + 46) % 48, 3.25f });
            enpEB.EnemyBorn(-1, 57, enx, eny, new GameObject[2], new float[3] { 2, (i + 2) % 48, 3.25f });
            enpEB.EnemyBorn(-1, 57, enx, eny, new GameObject[2], new float[3] { 2, (i + 6) % 48, 3.25f });
            break;
          case 2:
          case 3:
            enpEB.EnemyBorn(-1, 57, enx, eny, new GameObject[2], new float[3] { 2, (i + 42) % 48, 4f });
            enpEB.EnemyBorn(-1, 57, enx, eny, new GameObject[2], new float[3] { 2, (i + 46) % 48, 4f });
            enpEB.EnemyBorn(-1, 57, enx, eny, new GameObject[2], new float[3] { 2, (i + 2) % 48, 4f });
            enpEB.EnemyBorn(-1, 57, enx, eny, new GameObject[2], new float[3] { 2, (i + 6) % 48, 4f });
            break;
          }
        }

        if (ena[2] == 0)
        {
          ena[1] = 0;
          ena[2] = 80;

          encvx = 0;
          encvy = 0;

          eng = true;
        }
        break;
      case 4: // 炎弾 狙い
        ena[2]--;

        // Four single shots fire at 42, 38, 34 and 30, 4 ticks apart, and each one re-aims at the
        // player's current position.
        if (ena[2] == 30 || ena[2] == 34 || ena[2] == 38 || ena[2] == 42)
        {
          soundM.sePlay(15, 0.375f * Title_ButtonCtrl.sevol);

          i = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y - 2 - eny, myMC.GetPos().x - enx) / Mathf.PI * 24);
          if (i < 0) { i += 48; }

          switch (Game_WarpJudge.level)
          {
          case 0:
          case 1: enpEB.EnemyBorn(-1, 57, enx, eny, new GameObject[2], new float[3] { 2, i, 3.25f }); break;
          case 2:
          case 3: enpEB.EnemyBorn(-1, 57, enx, eny, new GameObject[2], new float[3] { 2, i, 4f }); break;
          }
        }

        if (ena[2] == 0)
        {
          ena[1] = 0;
          ena[2] = 80;

          encvx = 0;
          encvy = 0;

          eng = true;
        }
        break;
      case 5: // 雷撃
        ena[2]--;

        if (ena[2] == 30)
        {
          soundM.sePlay(37, 0.375f * Title_ButtonCtrl.sevol);

          i = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y - 2 - eny, myMC.GetPos().x - enx) / Mathf.PI * 24);
          if (i < 0) { i += 48; }

          switch (Game_WarpJudge.level)
          {
          case 0:
          // A single aimed shot of kind 1 fires at 30, with speed 4 or 5 depending on level.
          case 1: enpEB.EnemyBorn(-1, 57, enx, eny, new GameObject[2], new float[3] { 1, i, 4f }); break;
          case 2:
          case 3: enpEB.EnemyBorn(-1, 57, enx, eny, new GameObject[2], new float[3] { 1, i, 5f }); break;
          }
        }

        if (ena[2] == 0)
        {
          ena[1] = 0;
          ena[2] = 80;

          encvx = 0;
          encvy = 0;

          eng = true;
        }
        break;
      }

      // As in boss 6, the constant velocity is applied after the state update, including the zero
      // set when a state ends.
      envx += encvx;
      envy += encvy;

      enx += envx;
      eny += envy;
    }
    else { DeadBoss(); }
  }
}
