/*
 * Drives each enemy, shot and effect once per frame. Update refreshes hitbox size from the
 * BoxCollider2D and picks a behaviour routine by the type number enn. It then culls objects that
 * left the view, turns field coordinates into a snapped transform position and advances the frame,
 * damage, flash and cooldown timers. Routines share the en* fields: they rebuild envx/envy each
 * frame, pass motion through SHB.SpHitBG, copy its ret_ values back and hand dead enemies to
 * DeadZako. While endam is positive, types outside 36..55 skip their routine and can only fall.
 * Nothing runs unless gamef is 1 and the game is unpaused.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public partial class Game_EnemyCtrl : MonoBehaviour {
  int enhitz;  //0:上から下に食らう　1:下から上,2:左右
  bool enbv;  //横にいないとき
  /// <summary>
  /// Encodes the sprite index plus 100 for flipX and 200 for flipY, decoded by anic%100,
  /// (anic/100)%2 and (anic/200)%2; 103 is sprite 3 mirrored.
  /// </summary>
  int anic;  //描画するグラフィック番号

  Sprite[] Chr;
  Game_MyCtrl myMC;  //自機を動かしているスクリプト
  SpriteRenderer enSR;  //自分の画像
  BoxCollider2D enBC;
  Game_EnemyBorn enpEB;  //親
  BGParent mainBGP;
  Game_WarpJudge bgWJ;
  SoundManager soundM;

  void Update() {
    if(Game_WarpJudge.gamef == 1) {
      // Offset and size are reread every frame and feed SpHitBG and the effect spawn points.
      px = enBC.offset.x;  //当たり判定
      py = enBC.offset.y;
      w = enBC.size.x;
      h = enBC.size.y;
      // A scale of 0.01 counts as unscaled, since size·scale·100 then equals size; a scale of 0.02
      // doubles w.
      if(transform.localScale.x != 0.01f) {
        w = w * transform.localScale.x * 100;  //localScalex100で使われる
      }
      if(transform.localScale.y != 0.01f) {
        h = h * transform.localScale.y * 100;  //localScaleで使われる
      }
      if(Game_WarpJudge.pausef == false) {  //ポーズ時は何もしない
        // Types 36..55 keep running during hit stun; all other routines freeze while endam is
        // positive.
        if((endam <= 0) || ((36 <= enn) && (enn < 56))) {  //0:どくお 1:スライドさん 2:ぬるこポップ 3:自爆シルバー
          switch(enn) {
            case 0:  Dokuo();
                     break;
            case 1:  Slidem();
                     break;
            case 2:  Nullcopop();
                     break;
            case 3:  JienF();
                     break;

            case 4:  Scarcinov();  //ガイコツ 4
                     break;
            case 5:  Niraimu();  //ニライム 5
                     break;
            case 6:  Okotowari();  //おこぽん 6
                     break;
            case 7:  Yaranaio();  //やらないい夫 7
                     break;
            case 8:  Ragi();  //ラギ 8
                     break;
            case 9:  Boon();  //ブーン 9
                     break;

            case 10: SaitamaR();  //さいたま(右) 10
                     break;
            case 11: SaitamaL();  //さいたま(左) 11
                     break;
            case 12: Niracha();  //にらチャ 12
                     break;
            case 13: SaitamaS();  //さいたまs/v 13
                     break;
            case 14: JienS();  //自爆シルバー(静止) 14
                     break;

            case 15: Mothler();  //ボス1 15
                     break;
            case 16: Collins();  //ボス2
                     break;
            case 17: TaruA();  //ボス4
                     break;
            case 18: Fujisan();  //ボス6
                     break;
            case 19: Chinpoppo();  //ボス7
                     break;
            case 20: Hossyu();  //ボス8
                     break;
            case 21: Kawaisosu();  //ボス5(ラスボス)
                     break;

            case 22: Burner();  //22
                     break;
            case 23: Cannon();  //23
                     break;
            case 24: Lift();  //24
                     break;
            case 25: Item();  //25
                     break;
            case 26: Boss_0();  //26
                     break;
            case 27: Boss_1();
                     break;
            case 28: Boss_2();
                     break;
            case 29: Boss_3();
                     break;
            case 30: Boss_4();
                     break;
            case 31: Boss_5();
                     break;
            case 32: Boss_6();
                     break;
            case 33: Boss_7();
                     break;
            case 34: Boss_8();
                     break;
            case 35: Boss_9();
                     break;
            case 36: Mn_Attack0();
                     break;
            case 37: Mn_Attack1();
                     break;
            case 38: Mn_Attack2();
                     break;
            case 39: Mn_Attack3();
                     break;
            case 40: Gk_Attack0();
                     break;
            case 41: Gk_Attack0C();
                     break;
            case 42: Gk_Attack1();
                     break;
            case 43: Gk_Attack2();
                     break;
            case 44: Gk_Attack3();
                     break;
            case 45: Gk_Attack3S();
                     break;
            case 46: Mr_Attack0();
                     break;
            case 47: Mr_Attack1();
                     break;
            case 48: Mr_Attack0();
                     break;
            case 49: Mr_Attack0();
                     break;
            case 50: Ci_Attack0();
                     break;
            case 51: Ci_Attack0C();
                     break;
            case 52: Ci_Attack1();
                     break;
            case 53: Ci_Attack1F();
                     break;
            case 54: Ci_Attack2();
                     break;
            case 55: Ci_Attack3();
                     break;

            case 56: En_Hit();
                     break;
            case 57: En_StraightS();
                     break;
            case 58: En_DropS();
                     break;
            case 59: Mothler_Flame();
                     break;
            case 60: Collins_ShockW();
                     break;
            case 61: Chinpoppo_Spark();
                     break;
            case 62: Boss1_Barrier();
                     break;
            case 63: Boss2_Sister();
                     break;
            case 64: Boss2_HomingS();
                     break;
            case 65: Boss3_ReflectS();
                     break;
            case 66: Boss3_RayW();
                     break;
            case 67: Boss8_Clash();
                     break;
            case 68: Boss9_Tenugui();
                     break;

            case 69: Effect_Hit();  //たまが消える時
                     break;
            case 70: Effect_Clash();  //ボス8のエフェクト
                     break;
            case 71: Effect_Break();  //永続技が壊れる時
                     break;
            default: break;
          }
        } else if(!endie && enhitb) {
          // A stunned live enemy with enhitb set still falls: SpHitBG gets zero horizontal speed
          // and -0.25 vertical speed. Only position, lift and enbv are copied back, so encvx/encvy
          // survive until the stun ends.
          envx = 0.0f;  //再計算
          envy = 0.0f;

          OffsetLift(true);
          SHB.SpHitBG(enn, enx, eny, envx, envy, 0.0f, -0.25f, enlift, enbv, px, py, w, h, bghx, bghy);
          enx = SHB.ret_x;
          eny = SHB.ret_y;
          enlift = SHB.ret_lift;
          enbv = SHB.ret_bv;
        }

        // Stop here once destroyf is set, before culling or moving the transform.
        if(destroyf) return;
        // Culling applies only to objects not on a lift; the view box is -144..544 in x and
        // -144..384 in y relative to the scroll (-9·16, 34·16, 24·16).
        if(enlift == null) {
          // Lifts whose ena[0]%25 is below 20 are tested at ena[1], ena[2] instead of enx, eny.
          if((enn == 24) && ((int)(ena[0] % 25) < 20)) {  //リフトは画面から出たら消える
            if((ena[1] - Game_FieldScrl.scrx < -9 * 16) || (34 * 16 < ena[1] - Game_FieldScrl.scrx) ||
               (ena[2] - Game_FieldScrl.scry < -9 * 16) || (24 * 16 < ena[2] - Game_FieldScrl.scry)) {
              DestroyEnemy(false);
              return;
            }
          } else if((enn != 25) && (enn != 54)) {  //24:リフト 25:アイテム
            if(enn == 55) {
              if(24 * 16 < eny - Game_FieldScrl.scry) {
                DestroyEnemy(false);
                return;
              }
            } else if(((enn != 56) && (enn != 63) && (enn != 68)) || (enp == null)) {  //56:命中 63:シスター 68:手ぬぐい
              // A barrier with a parent is culled only in phase 1, lowering the parent's ena[3]
              // once, as Boss1_Barrier does.
              if((enn == 62) && (enp != null)) {  //バリアの配下のとき
                if((ena[1] == 1.0f) &&
                   ((enx - Game_FieldScrl.scrx < -9 * 16) || (34 * 16 < enx - Game_FieldScrl.scrx) ||
                    (eny - Game_FieldScrl.scry < -9 * 16) || (24 * 16 < eny - Game_FieldScrl.scry))) {
                  //親の残り数を減らしてから消える
                  if(!endie) {
                    endie = true;
                    enp[0].GetComponent<Game_EnemyCtrl>().ena[3]--;
                  }
                  DestroyEnemy(false);
                  return;
                }
              } else if(enn != 71) {
                // Culled off-view: types below 24, lifts whose ena[0]%25 is 22, types 36..55 other
                // than 39–42 and 44, and types from 57 up other than 62, 63 and 68.
                if((enn < 24) || ((enn == 24) && ((int)(ena[0] % 25) == 22)) ||
                   ((enn == 25) || ((36 <= enn) && (enn < 56) && (enn != 39 && enn != 40 && enn != 41 && enn != 42 && enn != 44) ||
                                    ((56 <= enn) && (enn != 56 && enn != 62 && enn != 63 && enn != 68))))) {
                  if((enx - Game_FieldScrl.scrx < -9 * 16) || (34 * 16 < enx - Game_FieldScrl.scrx) ||
                     (eny - Game_FieldScrl.scry < -9 * 16) || (24 * 16 < eny - Game_FieldScrl.scry)) {
                    DestroyEnemy(false);
                    return;
                  }
                }
              }
            }
          }
        }

        if(endam <= 0) {
          // Field coordinates become world units centred on the view: subtract the scroll plus 200
          // (16·25/2) in x and 120 in y, round to halves, scale by 0.01; e.g. enx-scrx=250.3 gives
          // 100.6 → 101 → 0.505.
          transform.position = new Vector3(Mathf.Round((enx - Game_FieldScrl.scrx - 16 * 25 / 2) * 2.0f) * 0.005f, Mathf.Round((eny - Game_FieldScrl.scry - 120) * 2.0f) * 0.005f, 0);  //画面にある分だけ出力
        } else {
          // During hit stun the sprite is drawn one unit right on even endam and one unit left on
          // odd, a shake that alternates each frame.
          if(endam % 2 == 0) {
            transform.position = new Vector3(Mathf.Round((enx + 1 - Game_FieldScrl.scrx - 16 * 25 / 2) * 2.0f) * 0.005f, Mathf.Round((eny - Game_FieldScrl.scry - 120) * 2.0f) * 0.005f, 0);  //画面にある分だけ出力
          } else {
            transform.position = new Vector3(Mathf.Round((enx - 1 - Game_FieldScrl.scrx - 16 * 25 / 2) * 2.0f) * 0.005f, Mathf.Round((eny - Game_FieldScrl.scry - 120) * 2.0f) * 0.005f, 0);  //画面にある分だけ出力
          }
        }
        // ent advances only on frames where the routine ran, so ent-based timings pause during hit
        // stun.
        if((endam <= 0) || ((36 <= enn) && (enn < 56))) {
          ent++;  //耐えてる時はカウントしない
        }
        // enmutd counts down only after endam reaches 0, and (enmutd/2)%4 cycles through white,
        // 0.75 grey, 0.5 dark and 0.75 grey over 8 frames.
        if(endam > 0) {
          endam--;
        } else if(enmutd > 0) {
          enmutd--;
          if(((enmutd / 2) % 4) == 0) {
            enSR.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
          } else if(((enmutd / 2) % 4) == 2) {
            enSR.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
          } else {
            enSR.color = new Color(0.75f, 0.75f, 0.75f, 1.0f);
          }
        }
        if(enmutg > 0) {
          enmutg--;
        }
        // Each of the 32 enmuta timers counts down to 0 on its own.
        for(int i = 0; i < 32; i++) {
          if(enmuta[i] > 0) {
            enmuta[i]--;
          }
        }
      }
    }
  }

  //0:どくお
  void Dokuo() {
    // Life and dash speed depend on level; the dash heads toward the player's side at spawn time,
    // at 1.25 for levels 0–1 and 1.75 for 2–3.
    if(ent == 0) {
      switch(Game_WarpJudge.level) {
        case 0:  enlife = 6;
                 break;
        case 1:  enlife = 6;
                 break;
        case 2:  enlife = 8;
                 break;
        case 3:  enlife = 8;
                 break;
      }
      switch(Game_WarpJudge.level) {
        case 0:
        case 1:  encvx = Mathf.Sign(myMC.GetPos().x - enx) * 1.25f;  //ダッシュしてくるように
                 break;
        case 2:
        case 3:  encvx = Mathf.Sign(myMC.GetPos().x - enx) * 1.75f;  //高速で動く
                 break;
      }
      encvy = 0;
    }
    envx = 0.0f;  //再計算
    envy = 0.0f;

    if(!endie) {  //敵が生きてるとき
      if(encvy == 0) {
        // anit[0] is a turn gauge from 0 (facing left) to 7 (facing right); -1 snaps it to the
        // current direction, otherwise it moves one step a frame toward encvx's sign, so a full
        // turn takes 7 frames.
        if(anit[0] == -1) {
          if((encvx >= 0) && (anit[0] < 7)) {
            anit[0] = 8 - 1;  //右向き
          } else {
            anit[0] = 0;  //左向き
          }
        } else {
          if((encvx >= 0) && (anit[0] < 7)) {
            anit[0] = Mathf.Min(anit[0] + 1, 8 - 1);
          } else if((encvx < 0) && (anit[0] > 0)) {
            anit[0] = Mathf.Max(anit[0] - 1, 0);
          }
        }
        // anit[1] loops 0..23, giving walk frames 1..8 at three ticks each; gauge values 1..6 show
        // turning sprite 0, the +100 chosen by which half of the turn it is in.
        anit[1] = (anit[1] + 1) % (8 * 3);
        if((1 <= anit[0]) && (anit[0] < 4)) {
          anic = 0;
          if(encvx >= 0) {
            anic += 100;
          }
        } else if((4 <= anit[0]) && (anit[0] < 7)) {
          anic = 0;
          if(encvx < 0) {
            anic += 100;
          }
        } else {
          anic = (anit[1] / 3) + 1;
        }
      } else {  //上下移動のとき
        if(encvx >= 0) {
          anit[0] = 8 - 1;  //右向き
        } else {
          anit[0] = 0;  //左向き
        }
        // In the air anit[1] is set to -1 so the walk restarts from frame 0 after landing; sprite
        // 9 is the airborne pose.
        anit[1] = -1;
        anic = 9;  //これだけで決める
      }
      enSR.sprite = Chr[anic % 100];
      enSR.flipX = ((anic / 100) % 2 == 1);
      enSR.flipY = ((anic / 200) % 2 == 1);
      enSR.flipX = enSR.flipX ^ (encvx < 0);  //左向きの時はすべて反転
    }

    if(!endie) {  //敵が生きてるとき
      encvy += -0.25f;  //重力
      if(encvy < -4.5f) {
        encvy = -4.5f;
      }
      // Right after gravity, encvy equals -0.25 only if it was 0, meaning the enemy ended the last
      // frame standing, which is what OffsetLift is told.
      OffsetLift(encvy == -0.25f);
      envx += encvx;
      envy += encvy;

      // SpHitBG returns the terrain- and lift-corrected position, velocity, lift and enbv; each
      // must be copied back or the next frame would reuse the uncorrected values.
      SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);
      enx = SHB.ret_x;
      eny = SHB.ret_y;
      encvx = SHB.ret_cvx;
      encvy = SHB.ret_cvy;
      enlift = SHB.ret_lift;
      enbv = SHB.ret_bv;
    } else {  //死ぬとき
      DeadZako();
    }
  }

  //1:スライドさん
  void Slidem() {
    if(ent == 0) {
      switch(Game_WarpJudge.level) {
        case 0:  enlife = 6;
                 break;
        case 1:  enlife = 10;
                 break;
        case 2:  enlife = 18;
                 break;
        case 3:  enlife = 18;
                 break;
      }
      encvx = Mathf.Sign(myMC.GetPos().x - enx) * 0.75f;  //ゆっくりで歩み寄り
      encvy = 0;
    }
    envx = 0.0f;  //再計算
    envy = 0.0f;

    if(!endie) {  //敵が生きてるとき
      if(anit[0] == -1) {  //アニメーションの仕方が指定されていない時
        if((encvx >= 0) && (anit[0] < 7)) {
          anit[0] = 8 - 1;  //右向き
        } else {
          anit[0] = 0;  //左向き
        }
      } else {
        if((encvx >= 0) && (anit[0] < 7)) {
          anit[0] = Mathf.Min(anit[0] + 1, 8 - 1);
        } else if((encvx < 0) && (anit[0] > 0)) {
          anit[0] = Mathf.Max(anit[0] - 1, 0);
        }
      }
      // anit[1] loops 0..11 for walk frames 1,1,1,2,2,2,3,3,3,2,2,2 and anit[2] loops 0..5 for
      // dash frames 4 and 5.
      anit[1] = (anit[1] + 1) % (4 * 3);  //足踏みする方向は変わらず
      anit[2] = (anit[2] + 1) % 6;
      if((1 <= anit[0]) && (anit[0] < 4)) {
        anic = 0;  //画面中央部から見える方向からの見た目画像
        if(encvx >= 0) {
          anic += 100;
        }
      } else if((4 <= anit[0]) && (anit[0] < 7)) {
        anic = 0;  //画面中央部から見える方向からの見た目画像
        if(encvx < 0) {
          anic += 100;
        }
      } else {  //列が変化しないとき
        // Same height means the player's y-16 lies within 1 of eny-4; the dash sprites are shown
        // then.
        if(Mathf.Abs((myMC.GetPos().y - 16) - (eny - 4)) < 1) {  //自機と同じ高さのとき
          anic = (anit[2] / 3) + 4;
        } else if(anit[1] < 3 * 2) {  //歩行
          anic = (anit[1] / 3) + 1;
        } else {
          anic = (((4 * 3) - 1) - anit[1]) / 3 + 2;
        }
      }
      enSR.sprite = Chr[anic % 100];
      enSR.flipX = ((anic / 100) % 2 == 1);
      enSR.flipY = ((anic / 200) % 2 == 1);
      enSR.flipX = enSR.flipX ^ (encvx < 0);  //左向きの時はすべて反転
    }

    if(!endie) {  //敵が生きてるとき
      // At the same height the speed jumps to 2.75 or 3.75 by level, keeping direction; otherwise
      // it returns to 0.75. There is no separate airborne sprite.
      if(Mathf.Abs((myMC.GetPos().y - 16) - (eny - 4)) < 1) {
        switch(Game_WarpJudge.level) {
          case 0:
          case 1:  encvx = Mathf.Sign(encvx) * 2.75f;  //加速させる
                   break;
          case 2:
          case 3:  encvx = Mathf.Sign(encvx) * 3.75f;  //加速させる
                   break;
          default: break;
        }
      } else {
        encvx = Mathf.Sign(encvx) * 0.75f;  //ゆっくりで歩み寄り
      }
      encvy += -0.25f;  //重力
      if(encvy < -4.5f) {
        encvy = -4.5f;
      }
      OffsetLift(encvy == -0.25f);
      envx += encvx;
      envy += encvy;

      SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);
      enx = SHB.ret_x;
      eny = SHB.ret_y;
      encvx = SHB.ret_cvx;
      encvy = SHB.ret_cvy;
      enlift = SHB.ret_lift;
      enbv = SHB.ret_bv;
    } else {  //死ぬとき
      DeadZako();
    }
  }

  //2:ぬるこポップ
  void Nullcopop() {
    if(ent == 0) {
      switch(Game_WarpJudge.level) {
        case 0:  enlife = 6;
                 break;
        case 1:  enlife = 18;
                 break;
        case 2:  enlife = 26;
                 break;
        case 3:  enlife = 26;
                 break;
      }
      switch(Game_WarpJudge.level) {
        case 0:
        case 1:  encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2.75f;  //ダッシュしてくるように
                 break;
        case 2:
        case 3:  encvx = Mathf.Sign(myMC.GetPos().x - enx) * 3.75f;  //高速で動く
                 break;
      }
      encvy = 0;
    }
    envx = 0.0f;  //再計算
    envy = 0.0f;

    if(!endie) {  //敵が生きてるとき
      if(encvy == 0) {
        if(anit[0] == -1) {  //アニメーションの仕方が指定されていない時
          if((encvx >= 0) && (anit[0] < 7)) {
            anit[0] = 8 - 1;  //右向き
          } else {
            anit[0] = 0;  //左向き
          }
        } else {
          if((encvx >= 0) && (anit[0] < 7)) {
            anit[0] = Mathf.Min(anit[0] + 1, 8 - 1);
          } else if((encvx < 0) && (anit[0] > 0)) {
            anit[0] = Mathf.Max(anit[0] - 1, 0);
          }
        }
        anit[1] = (anit[1] + 1) % (4 * 3);
        if((1 <= anit[0]) && (anit[0] < 4)) {  //走るとき
          anic = 0;  //画面中央部から見える方向からの見た目画像
          if(encvx >= 0) {
            anic += 100;  //クルッと回って左向きになるとき
          }
        } else if((4 <= anit[0]) && (anit[0] < 7)) {
          anic = 0;  //画面中央部から見える方向からの見た目画像
          if(encvx < 0) {
            anic += 100;  //クルッと回って右向きになるとき
          }
        } else {  //列が変化しないとき
          // Walk frames 1..4 over anit[1] 0..11; sprite 5 is the airborne pose.
          anic = (anit[1] / 3) + 1;  //これだけで決める
        }
      } else {  //上下移動のとき
        if(encvx >= 0) {
          anit[0] = 8 - 1;  //右向き
        } else {
          anit[0] = 0;  //左向き
        }
        anit[1] = -1;
        anic = 5;  //これだけで決める
      }
      enSR.sprite = Chr[anic % 100];
      enSR.flipX = ((anic / 100) % 2 == 1);
      enSR.flipY = ((anic / 200) % 2 == 1);
      enSR.flipX = enSR.flipX ^ (encvx < 0);  //左向きの時はすべて反転
    }

    if(!endie) {  //敵が生きてるとき
      encvy += -0.25f;  //重力
      if(encvy < -4.5f) {
        encvy = -4.5f;
      }
      OffsetLift(encvy == -0.25f);
      envx += encvx;
      envy += encvy;

      SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);
      enx = SHB.ret_x;
      eny = SHB.ret_y;
      encvx = SHB.ret_cvx;
      encvy = SHB.ret_cvy;
      enlift = SHB.ret_lift;
      enbv = SHB.ret_bv;
    } else {  //死ぬとき
      DeadZako();
    }
  }

  //3:自爆シルバーF
  void JienF() {
    if(ent == 0) {
      switch(Game_WarpJudge.level) {
        case 0:  enlife = 6;
                 break;
        case 1:  enlife = 12;
                 break;
        case 2:  enlife = 12;
                 break;
        case 3:  enlife = 12;
                 break;
      }
      // Heads toward the player's side on both axes with no gravity: 1.5 by 0.5 at levels 0–1,
      // 2.25 by 0.75 at 2–3.
      switch(Game_WarpJudge.level) {
        case 0:
        case 1:  encvx = Mathf.Sign(myMC.GetPos().x - enx) * 1.50f;
                 encvy = Mathf.Sign(myMC.GetPos().y - eny) * 0.50f;  //ダッシュしてくるように
                 break;
        case 2:
        case 3:  encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2.25f;
                 encvy = Mathf.Sign(myMC.GetPos().y - eny) * 0.75f;  //高速で動く
                 break;
        default: break;
      }
    }
    envx = 0.0f;  //再計算
    envy = 0.0f;

    if(!endie) {  //敵が生きてるとき
      if(anit[0] == -1) {
        if((encvx >= 0) && (anit[0] < 7)) {
          anit[0] = 8 - 1;  //右向き
        } else {
          anit[0] = 0;  //左向き
        }
      } else {
        if((encvx >= 0) && (anit[0] < 7)) {
          anit[0] = Mathf.Min(anit[0] + 1, 8 - 1);
        } else if((encvx < 0) && (anit[0] > 0)) {
          anit[0] = Mathf.Max(anit[0] - 1, 0);
        }
      }
      anit[1] = (anit[1] + 1) % (4 * 3);
      if((1 <= anit[0]) && (anit[0] < 4)) {
        anic = 0;  //画面中央部から見える方向からの見た目画像
        if(encvx >= 0) {
          anic += 100;
        }
      } else if((4 <= anit[0]) && (anit[0] < 7)) {
        anic = 0;  //画面中央部から見える方向からの見た目画像
        if(encvx < 0) {
          anic += 100;
        }
      } else {  //列が変化しないとき
        anic = (anit[1] / 3) + 1;  //これだけで決める
      }
      enSR.sprite = Chr[anic % 100];
      enSR.flipX = ((anic / 100) % 2 == 1);
      enSR.flipY = ((anic / 200) % 2 == 1);
      enSR.flipX = enSR.flipX ^ (encvx < 0);  //左向きの時はすべて反転
    }

    if(!endie) {  //敵が生きてるとき
      // With no gravity or OffsetLift, encvx/encvy change only through SpHitBG.
      envx += encvx;
      envy += encvy;

      SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);
      enx = SHB.ret_x;
      eny = SHB.ret_y;
      encvx = SHB.ret_cvx;
      encvy = SHB.ret_cvy;
      enlift = SHB.ret_lift;
      enbv = SHB.ret_bv;
    } else {  //死ぬとき
      DeadZako();
    }
  }

  //4:ガイコツ
  void Scarcinov() {
    if(ent == 0) {
      switch(Game_WarpJudge.level) {
        case 0:  enlife = 6;
                 break;
        case 1:  enlife = 24;
                 break;
        case 2:  enlife = 32;
                 break;
        case 3:  enlife = 32;
                 break;
      }
      switch(Game_WarpJudge.level) {
        case 0:
        case 1:  encvx = Mathf.Sign(myMC.GetPos().x - enx) * (3.0f / 1.0f);  //先に喰らえ！
                 break;
        case 2:
        case 3:  encvx = Mathf.Sign(myMC.GetPos().x - enx) * 3.65625f;  //先に喰らえ！
                 break;
        default: break;
      }
      encvy = 0;
      // ena[1] is the phase: 0 dashes along the ground with collision, 1 leaps without it.
      ena[1] = 0;
    }
    envx = 0.0f;  //再計算
    envy = 0.0f;

    if(!endie) {  //敵が生きてるとき
      switch((int)ena[1]) {
        case 0:
          if(anit[0] == -1) {
            anit[0] = 0;
          }
          if(anit[1] == -1) {
            anit[1] = 0;
          } else {
            // anit[1] is a 0..4 speed gauge that climbs while the dash is slow (below 1, or 1.5 at
            // levels 2–3) and falls while fast; it selects sprite 2, 1 or 0.
            if(((Game_WarpJudge.level < 2) && (Mathf.Abs(encvx) < (1.0f / 1.0f))) || ((Game_WarpJudge.level >= 2) && (Mathf.Abs(encvx) < (1.5f / 1.0f)))) {
              if(anit[1] < 4) {
                anit[1] = Mathf.Min(anit[1] + 1, 4);
              }
            } else if(((Game_WarpJudge.level < 2) && (Mathf.Abs(encvx) >= (1.0f / 1.0f))) || ((Game_WarpJudge.level >= 2) && (Mathf.Abs(encvx) >= (1.5f / 1.0f)))) {
              if(anit[1] > 0) {
                anit[1] = Mathf.Max(anit[1] - 1, 0);
              }
            }
          }
          // A positive anit[0] holds sprite 3 while it counts down to 0.
          if(anit[0] > 0) {
            if(anit[0] > 0) {
              anit[0] = Mathf.Max(anit[0] - 1, 0);
            }
            anic = 3;
          } else {
            if(anit[1] < 1) {
              anic = 2;  //ほぼ止まり
            } else if((1 <= anit[1]) && (anit[1] < 4)) {
              anic = 1;  //進行中
            } else if(4 <= anit[1]) {
              anic = 0;  //ほぼ最高速
            }
          }
          break;
        case 1:
          if(anit[0] == -1) {
            anit[0] = 0;
          }
          if(anit[0] > 0) {
            if(anit[0] > 0) {
              anit[0] = Mathf.Max(anit[0] - 1, 0);
            }
            anic = 3;
          } else if(anit[0] < 0) {
            if(anit[0] < 0) {
              anit[0] = Mathf.Min(anit[0] + 1, 0);
            }
            anic = 103;
          } else {  //上下移動だけの
            if(encvy >= 0) {  //上昇時
              if(anit[2] > 3) {
                anic = 4;  //上から立ったまま上昇する
              } else {
                anic = 5;  //カクカク動く
              }
              anit[2] = Mathf.Max(anit[2] - 1, 3);
            } else {  //下降時
              if(anit[2] > 0) {
                anic = 4;  //上から立ったまま上昇する
              } else {
                anic = 6;  //カクカク動く
              }
              anit[2] = Mathf.Max(anit[2] - 1, 0);
            }
          }
          break;
        default: break;
      }
      enSR.sprite = Chr[anic % 100];
      enSR.flipX = ((anic / 100) % 2 == 1);
      enSR.flipY = ((anic / 200) % 2 == 1);
      switch((int)ena[1]) {
        case 0:  enSR.flipX = enSR.flipX ^ (encvx < 0);
                 break;  //左向きの時はすべて反転
        // While leaping the sprite faces the player rather than the motion.
        case 1:  enSR.flipX = enSR.flipX ^ (Mathf.Sign(myMC.GetPos().x - enx) == -1);
                 break;  //ターゲット方向を見るようにする
        default: break;
      }
    }

    if(!endie) {  //敵が生きてるとき
      switch((int)ena[1]) {
        case 0:
          float g;
          g = encvx;
          switch(Game_WarpJudge.level) {
            case 0:
            // The deceleration divides the start speed exactly: 3/(1/16)=48 frames and
            // 3.65625/0.09375=39 frames, all binary-exact, so encvx reaches exactly 0 and the
            // check below fires, unless SpHitBG altered encvx.
            case 1:  encvx += -Mathf.Sign(encvx) * ((1.0f / 16.0f) / 1.0f);  //放物線上に動く
                     break;
            case 2:
            case 3:  encvx += -Mathf.Sign(encvx) * ((1.5f / 16.0f) / 1.0f);  //放物線上に動く
                     break;
            default: break;
          }
          if(encvx == 0) {
            // Within 48 units horizontally it leaps with anit[0]=3, negated when the player is
            // opposite the finished dash, anit[2]=6 and encvy 9.5 (0.25·38); farther away it
            // dashes toward the player again.
            if(Mathf.Abs(myMC.GetPos().x - enx) < 48) {
              anit[0] = 8 / 2 - 1;
              if(Mathf.Sign(myMC.GetPos().x - enx) != Mathf.Sign(g)) {
                anit[0] *= -1;
              }
              anit[2] = 3 * 2;
              ena[1] = 1;
              encvy = 0.25f * 38;
            } else {
              switch(Game_WarpJudge.level) {
                case 0:
                case 1:  encvx = Mathf.Sign(myMC.GetPos().x - enx) * (3.0f / 1.0f);  //先に喰らえ！
                         break;
                case 2:
                case 3:  encvx = Mathf.Sign(myMC.GetPos().x - enx) * 3.65625f;  //先に喰らえ！
                         break;
                default: break;
              }
            }
          }
          break;
        case 1:
          encvy += -0.25f;
          // The leap ends once encvy drops below -9.5, after 77 frames (9.5-0.25·77=-9.75); it
          // then returns to a fresh dash with sprite 3 held for 3 frames.
          if(encvy < -0.25f * 38) {  //途中で落ちたら最後の方に戻す
            anit[0] = 8 / 2 - 1;
            ena[1] = 0;
            switch(Game_WarpJudge.level) {
              case 0:
              case 1:  encvx = Mathf.Sign(myMC.GetPos().x - enx) * (3.0f / 1.0f);  //先に喰らえ！
                       break;
              case 2:
              case 3:  encvx = Mathf.Sign(myMC.GetPos().x - enx) * 3.65625f;  //先に喰らえ！
                       break;
              default: break;
            }
            encvy = 0;
          }
          break;
        default: break;
      }
      switch((int)ena[1]) {
        case 0:
          envx += encvx;
          envy += encvy;

          SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);
          enx = SHB.ret_x;
          eny = SHB.ret_y;
          encvx = SHB.ret_cvx;
          encvy = SHB.ret_cvy;
          enlift = SHB.ret_lift;
          enbv = SHB.ret_bv;
          break;
        case 1:
          envx += encvx;
          envy += encvy;

          //Game_SpHitBGは呼ばず画面を飛び出していく
          enx += envx;
          eny += envy;
          break;
        default: break;
      }
    } else {  //死ぬとき
      DeadZako();
    }
  }
}
