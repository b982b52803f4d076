/*
 * Per-frame behaviour for two bosses and two straight-flying shots, all working on the shared
 * enemy fields of Game_EnemyCtrl. Each routine does a one-time setup while ent is 0 and clears the
 * per-frame displacement envx/envy. The bosses then pick a sprite from the packed anic code and
 * advance a state machine held in ena[1], with a countdown in ena[2]. Movement goes through SHB,
 * whose ret_ fields are copied back into the enemy fields straight after each call. The bosses
 * register with bgWJ, scale health, timers and bullet speeds by Game_WarpJudge.level, spawn
 * bullets through enpEB.EnemyBorn, and switch to DeadBoss once endie is set. The two Mn_Attack
 * routines fly at a fixed speed signed by ena[1] and push against blocks through SHB.SmashBlock.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour {
    /// <summary>
    /// Drifts at a constant diagonal speed and waits out a random timer. It then stops and blinks
    /// twice as fast for a wind-up, fires an eight-bullet spread, rests, and starts a new drift
    /// pointing away from the player. ena[2] is decremented once per living frame before the state
    /// switch, so every state tests the already-decremented value.
    /// </summary>
    void Boss_8() {
        int i;
        // Setup runs only on the frame ent is 0. A level outside 0 to 3 matches no case, so enlife
        // and the speeds keep whatever they held.
        if (ent == 0 ) {
            switch (Game_WarpJudge.level) {
                case 0:
                    enlife = 60;
                break;
                case 1:
                    enlife = 80;
                break;
                case 2:
                case 3:
                    enlife = 100;
                break;
            }
            // Registers this boss with bgWJ using the health chosen just above, so the level
            // switch has to come first.
            bgWJ.OnBoss( 8, gameObject, enlife );

            // Levels 0 and 1 drift at 2 units per frame on each axis and levels 2 and 3 at 2.75;
            // the negative Y starts the drift with a falling component.
            switch (Game_WarpJudge.level) {
                case 0:
                case 1: // スローペース
                    encvx = 2.0f;
                    encvy = -2.0f;
                    break;
                case 2: // 早くする
                case 3:
                    encvx = 2.75f;
                    encvy = -2.75f;
                    break;
            }

            ena[1] = 0; // 大まかな状態変化
            // Random.Range with integer bounds excludes the upper one, so this is 0 to 12 steps of
            // 5: the first wind-up comes 60 to 120 frames in.
            ena[2] = ( Random.Range( 0, 13 ) * 5 + 60 ); // 次の変化までの時間

            eng = true;
        }

        // 必ずつける行
        envx = 0; // X速度
        // envx and envy hold only this frame's displacement. They are cleared here and then
        // receive encvx and encvy before the background pass; skipping the reset would stack last
        // frame's movement on top.
        envy = 0; // Y速度

        // 画像の切り替え ( アニメーションパターン, 左右反転, 上下反転 )
        if( !endie ) {
            switch( (int)ena[ 1 ] ) {
                case 0:
                    // 基本色 -> 警戒色
                    anit[0] = ( anit[0] + 1 ) % 16;
                    // anit[0] loops 0 to 15 and maps to anic 1 for 0–3, 2 for 4–7, 3 for 8–11 and
                    // 2 again for 12–15. For example, anit[0] = 10 gives (15 - 10) / 4 + 2 = 3.
                    // The colour therefore rises 1, 2, 3 and comes back through 2 every 16 frames.
                    if ( anit[0] < 8 ) {
                        anic = anit[0] / 4 + 1;
                    } else {
                        anic = ( 15 - anit[0] ) / 4 + 2;
                    }
                    break;
                case 1:
                    // 2倍速
                    anit[0] = ( anit[0] + 2 ) % 16;
                    // Stepping by 2 visits every other value, so the same 1, 2, 3, 2 pattern
                    // completes in 8 frames; each band is 4 wide, so parity never skips a band.
                    if ( anit[0] < 8 ) {
                        anic = anit[0] / 4 + 1;
                    } else {
                        anic = ( 15 - anit[0] ) / 4 + 2;
                    }
                    break;
                case 2:
                    // 影分身
                     anit[0] = -1;
                    anic = 4;
                    break;
            }

            // anic packs the sprite and flips: anic % 100 indexes Chr, an odd hundreds count sets
            // flipX and an odd count of 200s sets flipY. For example, 102 shows Chr[2] with flipX
            // only, and 302 shows it with both flips.
            enSR.sprite = Chr[ anic % 100 ];
            enSR.flipX = anic / 100 % 2 == 1;
            enSR.flipY = anic / 200 % 2 == 1;
        } else {
            // While endie is set, the sprite is reset to an unflipped Chr[0] every frame and
            // DeadBoss runs in place of movement.
            anic = 0;
            enSR.sprite = Chr[ anic ];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        if( !endie ) {
            // The countdown runs in every state. State 0 tests <= 0 because the timer keeps
            // falling below zero while the boss stays at or above eny 144.
            ena[2 ]--;

            switch( (int)ena[ 1 ] ) { // 攻撃パターン
                case 0: // ..>突進
                    // The wind-up starts only when the timer has run out and eny is below 144.
                    // Zeroing the carried velocity holds the boss in place while state 1 counts
                    // down.
                    if( ena[2] <= 0 && eny < 144 ) {
                        ena[ 1 ] = 1; // 突進予備動作に移行
                        switch (Game_WarpJudge.level) {
                            case 0: // 41ウェーブ
                            case 1:
                                ena[2] = 120;
                                break;
                            case 2: // 36ウェーブ+α
                            case 3:
                                // Range(0, 10) gives 60 to 105 frames of wind-up on levels 2 and
                                // 3, against a fixed 120 on levels 0 and 1.
                                ena[2] = (Random.Range(0, 10) * 5 + 60);
                                break;
                        }
                        encvx = 0;
                        encvy = 0;
                    }
                    break;
                case 1: // 突進準備
                    // Tested for exactly 0: the timer was set to a positive value when the wind-up
                    // began and drops by 1 per frame, so it reaches 0 once.
                    if( ena[ 2 ] == 0 ) {
                        soundM.sePlay(37, 0.375f * Title_ButtonCtrl.sevol); // SE : マクロス7のフォールドの音(仮)

                        switch (Game_WarpJudge.level) {
                            case 0: // 41ウェーブ
                            case 1:
                                // The second value fills the same slot that Boss_9's aimed shot
                                // fills with r_num, which is computed on a 48-steps-per-turn
                                // scale. So i * 6 for i = 0..7 gives 0, 6, …, 42: eight directions
                                // an eighth of a turn apart.
                                for (i = 0; i < 8; i++) { // 方向は8WAY
                                    enpEB.EnemyBorn( -1, 57,
                                    enx,
                                    eny,
                                    new GameObject[ 2 ],
                                    new float[]{ 15, i * 6, 4 } // 6 * i 度の弾を4.0速度で生成
                                );
                                }
                                break;
                            case 2: // 36ウェーブ+α
                            case 3:
                                for (i = 0; i < 8; i++) { // 方向は8WAY
                                    // The same eight-way ring as levels 0 and 1, with only the
                                    // speed value raised from 4 to 6.5.
                                    enpEB.EnemyBorn( -1, 57,
                                    enx,
                                    eny,
                                    new GameObject[ 2 ],
                                    new float[]{ 15, i * 6, 6.5f } // 6 * i 度の弾を6.5速度で生成
                                );
                                }
                                break;
                        }

                        // 上方向に発射
                        ena[ 1 ] = 2; // 行動パターンを攻撃後, 上昇に切り替え
                        // The rest before the next drift is 180 frames on levels 0 and 1 and 132
                        // frames on levels 2 and 3; the carried velocity was zeroed when the
                        // wind-up began.
                        switch (Game_WarpJudge.level) {
                            case 0: // 41ウェーブ
                            case 1:
                                ena[ 2 ] = 180;
                                break;
                            case 2: // 36ウェーブ+α
                            case 3:
                                ena[ 2 ] = 132;
                                break;
                        }

                        // eng stays false for the whole rest state and is set back to true on the
                        // state-2 exit below.
                        eng = false; // 重力無効
                    }
                    break;
                case 2: // ..>上下移動
                    if( ena[2] == 0 ) { // カウント0で次のカウントと素の速度を設定
                        // Setting anit[0] to 7 makes the state-0 blink resume at 8, which is the
                        // frame-3 band, on the next frame.
                        anit[0] = 7;
                        soundM.sePlay(22, 0.375f * Title_ButtonCtrl.sevol);
                        ena[ 1 ] = 0; // 突進に変更
                        switch (Game_WarpJudge.level) {
                            case 0: // 41ウェーブ
                            case 1:
                                // The next drift lasts 60 to 150 frames before another wind-up, in
                                // steps of 5.
                                ena[ 2 ] = ( Random.Range( 0, 19 ) * 5 + 60 ); // 次のコマンドを三段階目で
                                // -Mathf.Sign(player - enemy) points each axis away from the
                                // player. With the player at larger x and larger y, encvx and
                                // encvy both become -2. Mathf.Sign returns 1 for 0, so a player on
                                // the same column still gives -2.
                                encvx = -Mathf.Sign( myMC.GetPos().x - enx ) * 2;
                                encvy = -Mathf.Sign( myMC.GetPos().y - eny ) * 2;
                                break;
                            case 2: // 36ウェーブ+α
                            case 3:
                                // Range(0, 34) gives 30 to 195 frames: a shorter minimum but a
                                // wider spread on the harder levels.
                                ena[2] = (Random.Range(0, 34) * 5 + 30); // さらに短く
                                encvx = -Mathf.Sign(myMC.GetPos().x - enx) * 2.75f;
                                encvy = -Mathf.Sign(myMC.GetPos().y - eny) * 2.75f;
                                break;
                        }

                        // When leaving the rest state, an enmutd above 1 is cut down to 1.
                        if ( enmutd > 1 ) {
                            enmutd = 1; // 無敵だった場合強制的に無敵時間を減らす
                        }

                        eng = true; // 重力有効
                    }
                    break;
            }

            // 移動処理
            envx += encvx;
            // The frame's displacement is the carried velocity, so Boss_8 moves in straight lines
            // that change only through the state switch or through the ret_cvx/ret_cvy values
            // written back below.
            envy += encvy;

            // SHB reports through ret_ fields, not a return value. Copying them straight after the
            // call leaves the adjusted position, velocity, lift and enbv in the enemy fields for
            // the next frame.
            SHB.SpHitBG( enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy );

            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
            enbv = SHB.ret_bv;
        } else {
            // DeadBoss takes over completely once endie is set; none of the state logic or
            // movement above runs.
            DeadBoss();
        }
    }

    /// <summary>
    /// A boss with its own gravity. A countdown in state 0 picks one attack at random, and each
    /// attack state runs its own ena[2] timer before returning to state 0 after a level-dependent
    /// pause. Several attacks park the timer at a fixed value until the background pass writes back
    /// a zero speed, which ties their timing to landing or being stopped.
    /// </summary>
    void Boss_9() {
        int i, j;
        if ( ent == 0 ) {
            // Health is 135, 180 or 225 by level. A level outside 0 to 3 keeps the old enlife and
            // passes it to OnBoss.
            switch (Game_WarpJudge.level) {
                case 0:
                    enlife = 135;
                    break;
                case 1:
                    enlife = 180;
                    break;
                case 2:
                case 3:
                    enlife = 225;
                    break;
            }
            bgWJ.OnBoss( 9, gameObject, enlife );

            encvx = 0; // X調整用速度
            encvy = 0; // Y調整用速度
            ena[ 1 ] = 0; // 大まかな状態変化
            // The first attack decision comes after 20 frames of state 0.
            ena[ 2 ] = 20; // 自弾削除までのタイマー
        }

        // 必ずつける行
        envx = 0; // X速度
        envy = 0; // Y速度

        // 画像の切り替え ( アニメーションパターン, 左右反転, 上下反転 )
        if( !endie ) {
            // Sprite selection runs before the state logic, so each frame's pose is chosen from
            // the timer and speeds the previous frame left.
            switch( (int)ena[ 1 ] ) { // 行動パターン
                case 0: // ..>静止
                    // anit[0] is a turn counter from 0 (fully left) to 7 (fully right), and -1
                    // means no pose yet. From -1 it snaps to 7 when the player's x is at or right
                    // of the boss (Mathf.Sign gives 1 for 0) and to 0 otherwise.
                    if ( anit[0] == -1 ) { // 停止中にアニメーションの値を調整
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) {
                            anit[ 0 ] = 7; // 自機が右側にいたとき、右側に振り向く
                        } else {
                            anit[ 0 ] = 0; // 左に振り向く
                        }
                    } else {
                        // Otherwise it moves one step per frame toward the player's side, clamped
                        // to 0..7, so a full turn from one side to the other takes 7 frames.
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) {
                            anit[ 0 ] = Mathf.Min( anit[ 0 ] + 1, 7 ); // 自機が右側にいたとき、右側に振り向く
                        } else if ( Mathf.Sign( myMC.GetPos().x - enx ) == -1 && anit[ 0 ] > 0 ) {
                            anit[ 0 ] = Mathf.Max( anit[ 0 ] - 1, 0 ); // 自機が左側にいたとき、左側に振り向く
                        }
                    }
                    // Only the vertical frames of state 1 read anit[1]. Resetting it to -1 here
                    // keeps it at -1 until a jump sets it to 6.
                    anit[ 1 ] = -1; // 翼フラグを下期に

                    // Mid-turn values 1–3 and 4–6 show sprite 2, with +100 flipping it, while 0
                    // and 7 show sprite 1. Combined with the XOR after this switch, 1–3 ends up
                    // flipped and 4–6 unflipped on either side. For example, with anit[0] = 2 and
                    // the player to the right, anic 102 sets flipX, and the XOR with "player left"
                    // (false) keeps it set.
                    if ( 1 <= anit[ 0 ] && anit[ 0 ] < 4 ) { // アニメーション番号で大雑把に左右どちらを向けばいいかを調べる
                        anic = 2;
                        if ( Mathf.Sign( myMC.GetPos().x - enx ) == 1 ) {
                            anic += 100;
                        }
                    } else if ( 4 <= anit[ 0 ] && anit[ 0 ] < 7 ) {
                        anic = 2;
                        if ( Mathf.Sign( myMC.GetPos().x - enx ) == -1 ) {
                            anic += 100;
                        }
                    } else {
                        anic = 1;
                    }
                    break;
                case 1: // ..>移動
                    // With encvx at 0 the turn tracks the player as in state 0. While moving, it
                    // tracks the horizontal velocity, turning right for positive encvx and left
                    // for negative.
                    if ( encvx == 0 ) {
                        if ( anit[ 0 ] == -1 ) { // 停止中にアニメーションの値を調整
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) {
                            anit[ 0 ] = 7; // 自機が右側にいたとき、右側に振り向く
                        } else {
                            anit[ 0 ] = 0; // 左に振り向く
                        }
                    } else {
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) {
                            anit[ 0 ] = Mathf.Min( anit[ 0 ] + 1, 7 ); // 自機が右側にいたとき、右側に振り向く
                        } else if ( Mathf.Sign( myMC.GetPos().x - enx ) == -1 && anit[ 0 ] > 0 ) {
                            anit[ 0 ] = Mathf.Max( anit[ 0 ] - 1, 0 ); // 自機が左側にいたとき、左側に振り向く
                        }
                    }
                    } else {
                       if ( anit[ 0 ] == -1 ) { // 停止中にアニメーションの値を調整
                        if (encvx >= 0 && anit[0] < 7) {
                            anit[ 0 ] = 7; // 自機が右側にいたとき、右側に振り向く
                        } else {
                            anit[ 0 ] = 0; // 左に振り向く
                        }
                    } else {
                        if (encvx >= 0 && anit[0] < 7) {
                            anit[ 0 ] = Mathf.Min( anit[ 0 ] + 1, 7 ); // 自機が右側にいたとき、右側に振り向く
                        } else if ( encvx < 0 && anit[ 0 ] > 0 ) {
                            anit[ 0 ] = Mathf.Max( anit[ 0 ] - 1, 0 ); // 自機が左側にいたとき、左側に振り向く
                        }
                    }
                    }
                    

                    // Mid-turn sprites mirror the state-0 rule, but use the velocity sign for the
                    // +100 flip whenever encvx is non-zero.
                    if ( 1 <= anit[ 0 ] && anit[ 0 ] < 4 ) { // アニメーション番号で大雑把に左右どちらを向けばいいかを調べる
                        anic = 2;
                        if ( encvx == 0 ) {
                            if ( Mathf.Sign( myMC.GetPos().x - enx ) == 1 ) {
                                anic += 100;
                            }
                        } else {
                            if ( encvx >= 0 ) {
                                anic += 100;
                            }
                        }
                    } else if ( 4 <= anit[ 0 ] && anit[ 0 ] < 7 ) {
                        anic = 2;
                        if ( encvx == 0 ) {
                            if ( Mathf.Sign( myMC.GetPos().x - enx ) == -1 ) {
                                anic += 100;
                            }
                        } else {
                            if ( encvx < 0 ) {
                                anic += 100;
                            }
                        }
                    } else if ( encvy == 0 ) { // 縦移動していないとき
                        anic = 6;
                    } else if ( encvy >= 0 ) { // 垂直移動上向きの時
                        if ( anit[ 1 ] > 3 ) {
                            anic = 3;
                        } else {
                            anic = 4;
                        }
                        anit[ 1 ] = Mathf.Max( anit[ 1 ] - 1, 3 ); // 垂直下方向移動状態を解除
                    } else {
                        if ( anit[ 1 ] > 0 ) {
                            anic = 3;
                        } else {
                            anic = 5;
                        }
                        anit[ 1 ] = Mathf.Max( anit[ 1 ] - 1, 0 ); // 垂直下方向移動
                    }
                    break;
                case 2: // ..>無差別(強)
                case 3:
                    // States 2 and 3 share one animation; the turn follows the player as in state
                    // 0.
                    if ( anit[ 0 ] == -1 ) { // 停止中にアニメーションの値を調整
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) {
                            anit[ 0 ] = 7; // 自機が右側にいたとき、右側に振り向く
                        } else {
                            anit[ 0 ] = 0; // 左に振り向く
                        }
                    } else {
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) {
                            anit[ 0 ] = Mathf.Min( anit[ 0 ] + 1, 7 ); // 自機が右側にいたとき、右側に振り向く
                        } else if ( Mathf.Sign( myMC.GetPos().x - enx ) == -1 && anit[ 0 ] > 0 ) {
                            anit[ 0 ] = Mathf.Max( anit[ 0 ] - 1, 0 ); // 自機が左側にいたとき、左側に振り向く
                        }
                    }
                    anit[ 1 ] = -1; // 翼フラグを下期に

                    if ( 1 <= anit[ 0 ] && anit[ 0 ] < 4 ) { // アニメーション番号で大雑把に左右どちらを向けばいいかを調べる
                        anic = 2;
                        if ( Mathf.Sign( myMC.GetPos().x - enx ) == 1 ) {
                            anic += 100;
                        }
                    } else if ( 4 <= anit[ 0 ] && anit[ 0 ] < 7 ) {
                        anic = 2;
                        if ( Mathf.Sign( myMC.GetPos().x - enx ) == -1 ) {
                            anic += 100;
                        }
                    } else { // ..>咆哮
                        // Facing frames follow the fire timer here. Sprite 7 shows while ena[2] is
                        // above 8 or vertical speed is non-zero, 8 at 7–8, and 9 from 6 down, the
                        // value at which states 2 and 3 fire.
                        if ( ena[ 2 ] > 8 || encvy != 0 ) {
                            anic = 7;
                        } else if ( ena[ 2 ] > 6 ) {
                            anic = 8;
                        } else {
                            anic = 9;
                        }
                    }
                    break;
                case 4: // ..>速度上昇(急下降もやった方が良さげ)
                    if ( anit[ 0 ] == -1 ) { // 停止中にアニメーションの値を調整
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) {
                            anit[ 0 ] = 7; // 自機が右側にいたとき、右側に振り向く
                        } else {
                            anit[ 0 ] = 0; // 左に振り向く
                        }
                    } else {
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) {
                            anit[ 0 ] = Mathf.Min( anit[ 0 ] + 1, 7 ); // 自機が右側にいたとき、右側に振り向く
                        } else if ( Mathf.Sign( myMC.GetPos().x - enx ) == -1 && anit[ 0 ] > 0 ) {
                            anit[ 0 ] = Mathf.Max( anit[ 0 ] - 1, 0 ); // 自機が左側にいたとき、左側に振り向く
                        }
                    }
                    anit[ 1 ] = -1; // 翼フラグを下期に

                    // Turning frames work exactly as in state 0; only the facing frames below
                    // differ.
                    if ( 1 <= anit[ 0 ] && anit[ 0 ] < 4 ) { // アニメーション番号で大雑把に左右どちらを向けばいいかを調べる
                        anic = 2;
                        if ( Mathf.Sign( myMC.GetPos().x - enx ) == 1 ) {
                            anic += 100;
                        }
                    } else if ( 4 <= anit[ 0 ] && anit[ 0 ] < 7 ) {
                        anic = 2;
                        if ( Mathf.Sign( myMC.GetPos().x - enx ) == -1 ) {
                            anic += 100;
                        }
                    } else if ( encvy == 0 ) {
                        anic = 6;
                    } else if ( encvy > 0.375f ) {
                        anic = 7;
                    } else if ( encvy > -0.125f ) {
                        anic = 10;
                    } else {
                        anic = 11;
                    }
                    break;
                case 5: // ..>魔法LV3(右)
                case 6: // ..>魔法LV3(左)
                    // Both counters are frozen at -1, so whichever state follows snaps its turn
                    // straight to the player.
                    anit[ 0 ] = -1; // 横移動は無し
                    anit[ 1 ] = -1; // 縦移動は無し
                    // The timer is read from 81 down. Values 81–59 raise the staff (7), 58–57
                    // swing it (8), 56–7 hold the cast (9) and 6–0 lower it (7). The spell spawns
                    // in the logic below when the timer reaches 56.
                    if ( ena[ 2 ] > 58 ) { // 杖を構える
                        anic = 7;
                    } else if ( ena[ 2 ] > 56 ) { // 杖振りぬき
                        anic = 8;
                    } else if ( ena[ 2 ] > 6 ) { // 魔法発動
                        anic = 9;
                    } else { // 杖を戻す
                        anic = 7;
                    }
                    break;
                case 7: // ..>打撃(前方)
                    // The turn rule is the same as in state 1: it follows the player while
                    // standing and follows the dash velocity while moving.
                    if ( encvx == 0 ) {
                        if ( anit[ 0 ] == -1 ) { // 停止中にアニメーションの値を調整
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) {
                            anit[ 0 ] = 7; // 自機が右側にいたとき、右側に振り向く
                        } else {
                            anit[ 0 ] = 0; // 左に振り向く
                        }
                    } else {
                        if (Mathf.Sign(myMC.GetPos().x - enx) == 1 && anit[0] < 7) {
                            anit[ 0 ] = Mathf.Min( anit[ 0 ] + 1, 7 ); // 自機が右側にいたとき、右側に振り向く
                        } else if ( Mathf.Sign( myMC.GetPos().x - enx ) == -1 && anit[ 0 ] > 0 ) {
                            anit[ 0 ] = Mathf.Max( anit[ 0 ] - 1, 0 ); // 自機が左側にいたとき、左側に振り向く
                        }
                    }
                    } else {
                       if ( anit[ 0 ] == -1 ) { // 停止中にアニメーションの値を調整
                        if (encvx >= 0 && anit[0] < 7) {
                            anit[ 0 ] = 7; // 自機が右側にいたとき、右側に振り向く
                        } else {
                            anit[ 0 ] = 0; // 左に振り向く
                        }
                    } else {
                        if (encvx >= 0 && anit[0] < 7) {
                            anit[ 0 ] = Mathf.Min( anit[ 0 ] + 1, 7 ); // 自機が右側にいたとき、右側に振り向く
                        } else if ( encvx < 0 && anit[ 0 ] > 0 ) {
                            anit[ 0 ] = Mathf.Max( anit[ 0 ] - 1, 0 ); // 自機が左側にいたとき、左側に振り向く
                        }
                    }
                    }
                    anit[ 1 ] = -1; // 翼フラグを下期に

                    if ( 1 <= anit[ 0 ] && anit[ 0 ] < 4 ) { // アニメーション番号で大雑把に左右どちらを向けばいいかを調べる
                        anic = 2;
                        if ( encvx == 0 ) {
                            if ( Mathf.Sign( myMC.GetPos().x - enx ) == 1 ) {
                                anic += 100;
                            }
                        } else {
                            if ( encvx >= 0 ) {
                                anic += 100;
                            }
                        }
                    } else if ( 4 <= anit[ 0 ] && anit[ 0 ] < 7 ) {
                        anic = 2;
                        if ( encvx == 0 ) {
                            if ( Mathf.Sign( myMC.GetPos().x - enx ) == -1 ) {
                                anic += 100;
                            }
                        } else {
                            if ( encvx < 0 ) {
                                anic += 100;
                            }
                        }
                    } else if ( ena[ 2 ] == 6 ) { // 突っ込み中
                        anic = 12;
                    } else { // 突っ込んでない時
                        anic = 6;
                    }
                    break;
            }

            // Same packed decoding as Boss_8; the switch below can still toggle flipX on top of
            // it.
            enSR.sprite = Chr[ anic % 100 ];
            enSR.flipX = anic / 100 % 2 == 1;
            enSR.flipY = anic / 200 % 2 == 1;

            switch( (int)ena[ 1 ] ) { // 行動パターン
                case 0:
                case 2:
                case 3:
                case 4:
                case 5:
                    // == binds tighter than ^, so this toggles flipX when the player is at smaller
                    // x, mirroring the whole pose toward the player.
                    enSR.flipX = enSR.flipX ^ Mathf.Sign( myMC.GetPos().x - enx ) == -1;
                    break;
                case 1:
                case 7:
                    // A moving boss in states 1 and 7 mirrors by its own horizontal velocity
                    // instead of by the player's side.
                    if ( encvx == 0 ) {
                        enSR.flipX = enSR.flipX ^ Mathf.Sign( myMC.GetPos().x - enx ) == -1; // 反転フラグは100、200が立ってる時点で反転しているので、反転させるときは排他的論理和をとって
                    } else {
                        enSR.flipX = enSR.flipX ^ encvx < 0;
                    }
                    break;
                case 6:
                    // State 6 casts to the left (spawning at enx - 24) and inverts flipX
                    // regardless of the player's position.
                    enSR.flipX = !enSR.flipX; // 影分身時は逆転させる
                    break;
            }
        } else {
            anic = 0;
            enSR.sprite = Chr[ anic ];
            // The dead pose faces by the last horizontal velocity: flipX is set for encvx >= 0.
            enSR.flipX = encvx >= 0;
            enSR.flipY = false;
        }


        if( !endie ) {
            switch( (int)ena[ 1 ] ) {
                case 0: // ..>移動(上下移動+左にまっすぐ)
                    // Holds 20 on the first frame and 50 or 35 after each attack; the decision
                    // happens on the frame it reaches exactly 0.
                    ena[ 2 ]--;
                    if ( ena[ 2 ] == 0 ) {
                        // この先非効率
                        switch (Game_WarpJudge.level) {
                            case 0: // 41ウェーブ
                            case 1:
                                // The thresholds give states 1 to 4 probabilities of 1/3, 2/9, 2/9
                                // and 2/9.
                                float random = Random.value;
                                if ( random < 0.33333333f ) { // 予備動作へ
                                    ena[ 1 ] = 1;
                                    ena[ 2 ] = 6;
                                    encvx = 0;
                                    encvy = 0;
                                } else if ( random < 0.55555556f ) { // 下降
                                    ena[ 1 ] = 2;
                                    ena[ 2 ] = 50;
                                    encvx = 0;
                                    encvy = 0;
                                } else if ( random < 0.77777778f ) { // 上昇
                                    ena[ 1 ] = 3;
                                    ena[ 2 ] = 50;
                                    encvx = 0;
                                    encvy = 0;
                                } else { // 垂直移動
                                    ena[ 1 ] = 4;
                                    ena[ 2 ] = 6;
                                    encvx = 0;
                                    encvy = 0;
                                }
                                break;
                            case 2: // 36ウェーブ+α
                            case 3:
                                // random is declared in the case-0 section but is in scope for the
                                // whole switch block, so this section only assigns it. The
                                // thresholds are multiples of 1/13: the jump gets 4/13, the next
                                // four branches 2/13 each, and the dash the remaining 1/13.
                                random = Random.value;
                                if ( random < 0.30769231f ) { // 予備動作へ
                                    ena[ 1 ] = 1;
                                    ena[ 2 ] = 6;
                                    encvx = 0;
                                    encvy = 0;
                                } else if ( random < 0.46153846f ) { // 下降
                                    ena[ 1 ] = 2;
                                    ena[ 2 ] = 40;
                                    encvx = 0;
                                    encvy = 0;
                                } else if ( random < 0.61538462f ) { // 上昇
                                    ena[ 1 ] = 3;
                                    ena[ 2 ] = 40;
                                    encvx = 0;
                                    encvy = 0;
                                } else if ( random < 0.76923077f ) { // 垂直移動
                                    ena[ 1 ] = 4;
                                    ena[ 2 ] = 6;
                                    encvx = 0;
                                    encvy = 0;
                                } else if ( random < 0.92307692f ) { // 下降 魔法
                                    // Picks state 5 when the player's x is at or right of the boss
                                    // and state 6 otherwise; the state fixes which side the spell
                                    // spawns on.
                                    if ( Mathf.Sign( myMC.GetPos().x - enx ) == 1 ) {
                                        ena[ 1 ] = 5;
                                    } else {
                                        ena[ 1 ] = 6;
                                    }
                                    ena[ 2 ] = 81;
                                    encvx = 0;
                                    encvy = 0;
                                } else { // 攻撃
                                    // The dash sound plays here at the decision, 30 frames before
                                    // the dash itself starts when the timer reaches 6.
                                    soundM.sePlay(38, 0.375f * Title_ButtonCtrl.sevol); // SE : マクロス7のフォールドの音(仮)
                                    ena[ 1 ] = 7;
                                    ena[ 2 ] = 36;
                                    encvx = 0;
                                    encvy = 0;
                                }
                                break;
                        }                       
                    }
                    break;
                case 1: // 左に向かって突進
                    // The decrement is skipped while ena[2] % 6 == 4, which parks the timer at 4
                    // during the jump. From 6 it steps to 5 and then to 4, where the launch
                    // happens.
                    if ( ena[2] % 6 != 4 ) {
                        ena[ 2 ]--;

                        if ( ena[2] % 6 == 4 ) {
                            anit[ 1 ] = 6;
                            soundM.sePlay(43, 0.375f * Title_ButtonCtrl.sevol); // SE : 巨大な力が(仮)
                            // Horizontal speed aims at a random x: Range(6, fldw * 2 - 5) * 8 -
                            // enx, spread over 59 frames and clamped to ±16. 59 frames is roughly
                            // how long a 7.375 launch under 0.25-per-frame gravity takes to come
                            // back to its start height. For example, enx = 100 and a pick of 20
                            // give (160 - 100) / 59 ≈ 1.02.
                            encvx = Mathf.Min( Mathf.Max( ( Random.Range( 6, Game_StageInit.fldw * 2 - 5 ) * 8 - enx ) / 59, -16 ), +16 );
                            encvy = 7.375f;
                        }
                    }

                    // encvy reads exactly 0 here only when the previous frame's background pass
                    // wrote back 0. The timer then leaves 4, and 3, 2, 1, 0 follow before the
                    // return to state 0.
                    if (ena[2] % 6 == 4 && encvy == 0 ) { // 着地したらカウントを再開
                        ena[ 2 ] -= 1;
                        encvx = 0;
                        encvy = 0;
                    }

                    // The pause after the jump is short: 25 frames, or 10 on levels 2 and 3.
                    if( ena[ 2 ] == 0 ) { // カウント0で次のカウントと素の速度を設定
                        ena[ 1 ] = 0; // 移動状態に
                        switch (Game_WarpJudge.level) {
                            case 0:
                            case 1:
                                ena[ 2 ] = 25;
                                break;
                            case 2:
                            case 3:
                                ena[ 2 ] = 10;
                                break;
                        }
                        encvx = 0;
                        encvy = 0;
                    }
                    break;
                case 2: // 弾幕
                    // Entered with 50 (levels 0 and 1) or 40. It fires at 6 and returns to state 0
                    // at 0.
                    ena[ 2 ]--;

                    if ( ena[ 2 ] == 6 ) {
                        soundM.sePlay(18, 0.375f * Title_ButtonCtrl.sevol); // SE : 弾幕が(仮)
                        switch (Game_WarpJudge.level) {
                            case 0:
                            case 1:
                                // Two rings of five directions, 0 to 24 or half of the 48-step
                                // scale, from 6 units above the center. j lowers the second ring's
                                // speed: 5 then 4, or 6 then 4.75 on levels 2 and 3.
                                for (j = 0; j < 2; j++) {
                                    for (i = 0; i < 5; i++) { // 方向は5WAY
                                        enpEB.EnemyBorn( -1, 57,
                                        enx,
                                        eny + 6,
                                        new GameObject[ 2 ],
                                        new float[]{ 16, i * 6, 5.0f - j * 1 } // 6 * i 度の弾を5.0速度で生成
                                    );
                                    }
                                }
                                break;
                            case 2:
                            case 3:
                                for (j = 0; j < 2; j++) {
                                    for (i = 0; i < 5; i++) { // 方向は5WAY
                                        enpEB.EnemyBorn( -1, 57,
                                        enx,
                                        eny + 6,
                                        new GameObject[ 2 ],
                                        new float[]{ 16, i * 6, 6.0f - j * 1.25f } // 6 * i 度の弾を6.0速度で生成
                                    );
                                    }
                                }
                                break;
                        }
                    } else if( ena[ 2 ] == 0 ) {
                        // The pause before the next decision is 50 or 35 frames, the same as after
                        // states 3, 4, 5, 6 and 7.
                        ena[ 1 ] = 0; // 移動状態に
                        switch (Game_WarpJudge.level) {
                            case 0:
                            case 1:
                                ena[ 2 ] = 50;
                                break;
                            case 2:
                            case 3:
                                ena[ 2 ] = 35;
                                break;
                        }
                        encvx = 0;
                        encvy = 0;
                    }
                    break;
                case 3: // 自機狙い
                    // Counting down from 50 or 40, the boss hops with encvy 4.625 on reaching 8.
                    // The timer then waits at 8 until encvy reads 0 again before moving on to 7,
                    // and then 6, where it fires.
                    if (ena[2] == 8) { // タイミング調整
                        if ( encvy == 0 ) {
                            ena[ 2 ]--;
                        }
                    } else {
                        ena[ 2 ]--;
                        if (ena[2] == 8) {
                            soundM.sePlay(43, 0.375f * Title_ButtonCtrl.sevol); // SE : 巨大な力が(仮)
                            encvx = 0;
                            encvy = 4.625f;
                        }
                    }

                    if ( ena[ 2 ] == 6 ) {
                        soundM.sePlay(18, 0.375f * Title_ButtonCtrl.sevol); // SE : 弾幕が(仮)
                        switch (Game_WarpJudge.level) {
                            case 0:
                            case 1:
                                for (j = 0; j < 2; j++) {
                                    // Each j fires three bullets stacked at eny + 24, + 8 and - 8,
                                    // placed 22 units out on the player's side. The direction
                                    // (-Sign + 1) * 12 is 0 for a player at or right of the boss,
                                    // and 24, half of the 48-step scale, for one on the left.
                                    enpEB.EnemyBorn( -1, 57,
                                    enx + 22 * Mathf.Sign( myMC.GetPos().x - enx ),
                                    eny + 24,
                                    new GameObject[ 2 ],
                                    new float[]{ 16, ( -Mathf.Sign( myMC.GetPos().x - enx ) + 1 ) * 12, 3.75f - j * 1 }
                                );
                                    enpEB.EnemyBorn( -1, 57,
                                    enx + 22 * Mathf.Sign( myMC.GetPos().x - enx ),
                                    eny + 8,
                                    new GameObject[ 2 ],
                                    new float[]{ 16, ( -Mathf.Sign( myMC.GetPos().x - enx ) + 1 ) * 12, 3.75f - j * 1 }
                                );
                                    enpEB.EnemyBorn( -1, 57,
                                    enx + 22 * Mathf.Sign( myMC.GetPos().x - enx ),
                                    eny - 8,
                                    new GameObject[ 2 ],
                                    new float[]{ 16, ( -Mathf.Sign( myMC.GetPos().x - enx ) + 1 ) * 12, 3.75f - j * 1 }
                                );
                                }
                                break;
                            case 2:
                            case 3:
                                for (j = 0; j < 2; j++) {
                                    // Same volley as levels 0 and 1, with speeds 4.75 and 3.5
                                    // instead of 3.75 and 2.75.
                                    enpEB.EnemyBorn( -1, 57,
                                    enx + 22 * Mathf.Sign( myMC.GetPos().x - enx ),
                                    eny + 24,
                                    new GameObject[ 2 ],
                                    new float[]{ 16, ( -Mathf.Sign( myMC.GetPos().x - enx ) + 1 ) * 12, 4.75f - j * 1.25f }
                                );
                                    enpEB.EnemyBorn( -1, 57,
                                    enx + 22 * Mathf.Sign( myMC.GetPos().x - enx ),
                                    eny + 8,
                                    new GameObject[ 2 ],
                                    new float[]{ 16, ( -Mathf.Sign( myMC.GetPos().x - enx ) + 1 ) * 12, 4.75f - j * 1.25f }
                                );
                                    enpEB.EnemyBorn( -1, 57,
                                    enx + 22 * Mathf.Sign( myMC.GetPos().x - enx ),
                                    eny - 8,
                                    new GameObject[ 2 ],
                                    new float[]{ 16, ( -Mathf.Sign( myMC.GetPos().x - enx ) + 1 ) * 12, 4.75f - j * 1.25f }
                                );
                                }
                                break;

                        }
                    } else if ( ena[2] == 0 ) {
                        ena[1] = 0; // 通常移動に変更
                        switch (Game_WarpJudge.level) {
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
                    
                    break;
                case 4: // 8WAY
                    // Uses the same parking at 4 as state 1, with a straight-up launch of 8.875.
                    // While parked, the shot fires on the frame encvy is exactly -0.125, and the
                    // landing releases the timer.
                    if ( ena[2] % 6 != 4 ) {
                        ena[ 2 ]--;

                        if ( ena[2] % 6 == 4 ) {
                            anit[ 1 ] = 6;
                            soundM.sePlay(43, 0.375f * Title_ButtonCtrl.sevol); // SE : 巨大な力が(仮)
                            encvx = 0;
                            encvy = 8.875f;
                        }
                    }

                    if ( ena[2] % 6 == 4 ) {
                        // Starting at 8.875 and losing 0.25 per frame, the speed reaches -0.125
                        // after 36 frames, just past the apex, if the background pass leaves it
                        // unchanged. That gives one shot per jump.
                        if ( encvy == -0.125f ) {
                            soundM.sePlay(18, 0.375f * Title_ButtonCtrl.sevol); // SE : 弾幕が(仮)
                            // Finds the direction from the muzzle at (enx ± 22, eny + 4) to the
                            // player's y minus 2. atan2 is scaled so that π maps to 24, and
                            // negatives gain 48, giving 0 to 47. For example, a player straight
                            // above gives π/2 → 12, and one straight left gives 24.
                            int r_num = Mathf.RoundToInt( Mathf.Atan2( myMC.GetPos().y - 2 - ( eny + 4 ), myMC.GetPos().x - ( enx + 22 * Mathf.Sign( myMC.GetPos().x - enx ) ) ) / Mathf.PI * 24 );
                            if ( r_num < 0 ) {
                                r_num += 48;
                            }

                            switch (Game_WarpJudge.level) {
                                case 0:
                                case 1:
                                    for (j = 0; j < 2; j++) {
                                        // Two bullets on the same line at speeds 6 and 5; levels 2
                                        // and 3 use 7 and 5.75.
                                        enpEB.EnemyBorn( -1, 57,
                                        enx + 22 * Mathf.Sign( myMC.GetPos().x - enx ),
                                        eny + 4,
                                        new GameObject[ 2 ],
                                        new float[]{ 16, r_num, 6 - j }
                                    );
                                    }
                                    break;
                                case 2:
                                case 3:
                                    for (j = 0; j < 2; j++) {
                                        enpEB.EnemyBorn( -1, 57,
                                        enx + 22 * Mathf.Sign( myMC.GetPos().x - enx ),
                                        eny + 4,
                                        new GameObject[ 2 ],
                                        new float[]{ 16, r_num, 7 - j * 1.25f }
                                    );
                                    }
                                    break;
                            }
                        } else if ( encvy == 0 ){
                            ena[ 2 ] -= 1;
                            encvx = 0;
                            encvy = 0;
                        }
                    }

                    if( ena[ 2 ] == 0 ) {
                        ena[ 1 ] = 0; // 移動状態に
                        switch (Game_WarpJudge.level) {
                            case 0:
                            case 1:
                                ena[ 2 ] = 50;
                                break;
                            case 2:
                            case 3:
                                ena[ 2 ] = 35;
                                break;
                        }
                        encvx = 0;
                        encvy = 0;
                    }
                    break;
                case 5: // 魔法LV3(右)
                case 6: // 魔法LV3(左)
                    // Counts down from 81: the spell spawns when the timer reaches 56, and the
                    // state ends at 0, 81 frames after entry.
                    ena[ 2 ]--;

                    if ( ena[2] == 56 ) {
                        soundM.sePlay(35, 0.375f * Title_ButtonCtrl.sevol); // SE : ファイアボールを召喚(仮)
                        if ( (int)ena[ 1 ] == 5 ) {
                            // Spawns two objects 24 units to the right, with this boss's
                            // gameObject in the first slot of the object array; the type-68 one
                            // gets a single zeroed parameter.
                            enpEB.EnemyBorn( -1, 56,
                                enx + 24,
                                eny + 2,
                                new GameObject[]{ gameObject, null },
                                new float[]{ 3 } // 速度3でX進行から開始
                            );
                            enpEB.EnemyBorn( -1, 68,
                                enx + 24,
                                eny + 2,
                                new GameObject[]{ gameObject, null },
                                new float[ 1 ]
                            );
                        } else {
                            // The left-hand mirror of the state-5 spawn, placed at enx - 24.
                            enpEB.EnemyBorn( -1, 56,
                                enx - 24,
                                eny + 2,
                                new GameObject[]{ gameObject, null },
                                new float[]{ 3 } // 速度3でX進行から開始
                            );
                            enpEB.EnemyBorn( -1, 68,
                                enx - 24,
                                eny + 2,
                                new GameObject[]{ gameObject, null },
                                new float[ 1 ]
                            );
                        }
                    } else if ( ena[2] == 0 ) {
                        ena[1] = 0; // 通常移動に変更
                        switch (Game_WarpJudge.level) {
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
                    break;
                case 7: // いったんめ
                    // The timer counts 36 down to 6, and on reaching 6 the boss dashes toward the
                    // player with eng set. It stays parked at 6 until encvx reads 0, then clears
                    // eng and counts 5 down to 0.
                    if ( ena[2] == 6 ) {
                        if ( encvx == 0 ) { // 接触まではカウントを見送る
                            ena[ 2 ]--;

                            eng = false; // 重力を無効に
                        }
                    } else {
                        ena[ 2 ]--;
                        if ( ena[2] == 6 ) {
                            soundM.sePlay(39, 0.375f * Title_ButtonCtrl.sevol); // SE : 巨大な力が(仮)
                            // The sign of the player's offset gives the dash direction, and a
                            // player on the same x counts as right.
                            encvx = Mathf.Sign( myMC.GetPos().x - enx ) * 7.5f;

                            eng = true; // 重力を有効に
                        }
                    }

                    if ( ena[2] == 0 ) {
                        ena[1] = 0; // 通常移動に変更
                        switch (Game_WarpJudge.level) {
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
                    break;
            }

            // Gravity of 0.25 per frame applies in every living state, after the state logic and
            // before the background pass.
            encvy -= 0.25f; // 落下重力(ボスのみ)
            // encvy equals -0.25 here exactly when it was 0 before gravity, so OffsetLift gets
            // true on frames that began with no vertical speed.
            OffsetLift( encvy == -0.25f ); // 乗っかっているキャラ

            // 移動処理
            envx += encvx;
            // As in Boss_8, the frame's displacement is the carried velocity, now including this
            // frame's gravity.
            envy += encvy;

            // The ret_ fields are copied straight after the call, so the next frame's landing and
            // stop tests (encvy == 0, encvx == 0) see what the background pass returned.
            SHB.SpHitBG( enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy );

            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
            enbv = SHB.ret_bv;
        } else {
            // DeadBoss replaces all state logic, gravity and movement once endie is set.
            DeadBoss();
        } // ボス用の行動を記述
    }

    /// <summary>
    /// Flies at a fixed horizontal speed and pushes into blocks every frame through SmashBlock. It
    /// moves through the background pass unless a smash is reported, and on a smash it spawns a
    /// type-69 effect and destroys itself.
    /// </summary>
    void Mn_Attack0() {
        if ( ent == 0 ) { // 最初のフレーム分
            enlife = 6; // 体力
            // ena[1] is the direction sign: 1 gives 5.125 toward positive x, and -1 gives -5.125
            // and sets flipX.
            encvx = 5.125f * ena[ 1 ]; // 水平速度
            encvy = 0;
            enSR.sprite = Chr[ 0 ];
            enSR.flipX = ena[ 1 ] == -1; // 向きフラグ
            enSR.flipY = false;
        }

        envx = 0;
        // Displacement is rebuilt each frame from the carried velocity, which stays at its setup
        // value unless the background pass writes back something else.
        envy = 0;

        envx += encvx;
        envy += encvy;

        // ena[2] selects between two sets of trailing arguments for the smash test: 0, 0, 8, 8
        // when it is 0, otherwise 0, -3, 8, 14.
        if ( ena[2] == 0 ) {
            SHB.SmashBlock( enn, enx, eny, envx, envy, 0, 0, 8, 8, 0 ); // スマッシュ…
        } else {
            SHB.SmashBlock( enn, enx, eny, envx, envy, 0, -3, 8, 14, 0 ); // スマッシュ…
        }
        

        // Without a smash, the shot moves through SpHitBG and takes its results; after a smash, it
        // just adds the frame's displacement and skips the background pass.
        if ( !SHB.ret_smashf ) {
            // 移動処理
            SHB.SpHitBG( enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy );

            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
            enbv = SHB.ret_bv;
        } else {
            enx += envx;
            eny += envy;
        }
        

        // The effect is spawned at the shot's position offset by px and py, before DestroyEnemy
        // removes the shot.
        if( SHB.ret_smashf || encvx == 100 ) {
            enpEB.EnemyBorn( -1, 69, // 弾が消えるアニメーション
                enx + px,
                eny + py,
                null,
                new float[ 1 ]
            );
            DestroyEnemy( false ); // 消滅
        }
    }

    /// <summary>
    /// A wider, faster and tougher variant: 12 health, 5.5 per frame, a 24 by 16 smash test, and
    /// plain addition for movement every frame, with no background pass and no self-destruction in
    /// this routine.
    /// </summary>
    void Mn_Attack1() {
        if ( ent == 0 ) { // 最初のフレーム分
            enlife = 12; // 体力
            encvx = 5.5f * ena[ 1 ]; // 水平速度
            encvy = 0;
            enSR.sprite = Chr[ 0 ];
            enSR.flipX = ena[ 1 ] == -1; // 向きフラグ
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        envx += encvx;
        envy += encvy;

        // SmashBlock runs every frame, but its flag is never read here, so the shot keeps flying
        // whatever it hits.
        SHB.SmashBlock( enn, enx, eny, envx, envy, 0, 0, 24, 16, 0 ); // スマッシュ…

        enx += envx;
        eny += envy;
    }
}
