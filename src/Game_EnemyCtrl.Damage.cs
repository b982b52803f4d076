/*
 * Resolves an enemy's 2D trigger contacts: hurting or healing players who touch it, carrying
 * players and other enemies that stand on it, and taking hits from other Enemy objects whose hit
 * type is 2. OnTriggerEnter2D forwards to OnTriggerStay2D, so first and continued contact run the
 * same checks, and OnTriggerExit2D releases riders whose lift is this object. Nothing happens
 * unless Game_WarpJudge.gamef is 1 and the game is not paused. Hits go through DamageEnemy, which
 * lowers enlife and sets enmutd, endam, ena and endie, and for enemy 63 passes damage on to
 * enp[0]. Player life, skill gauges, level and stage live in static Game_WarpJudge fields shared
 * by all enemies.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class Game_EnemyCtrl : MonoBehaviour {

	void OnTriggerStay2D(Collider2D col){
		if(col.gameObject == null) return;
		// Slot 0 becomes beatpn, slot 1 the hit direction sign, slot 2 picks the damage multiplier
		// and slot 3 lets the eng state turn a hit into a miss.
		int[] clhit=new int[4];
		if(col.gameObject.tag == "Enemy"){
			// Enemy contacts are ignored when the other enemy's timer or this enemy's ent is 0 or
			// less; LiftCol_E contacts pass whatever ent is, and every other tag needs ent above
			// 0.
			if(col.gameObject.GetComponent<Game_EnemyCtrl>().GetTimer() <= 0 || ent <= 0) return;
		} else if(col.gameObject.tag == "LiftCol_E"){ //何もしない
		} else if(ent <= 0) return;
		if(Game_WarpJudge.gamef == 1){
			// The box is cached in px, py, w, h; at a scale of 0.01 the factor scale*100 would be
			// 1 anyway, while a scale of 0.02 turns a width of 28 into 56.
			px = enBC.offset.x;
			py = enBC.offset.y;
			w = enBC.size.x;
			h = enBC.size.y;
			if(transform.localScale.x != 0.01f) w = w * transform.localScale.x * 100;
			if(transform.localScale.y != 0.01f) h = h * transform.localScale.y * 100;
			if(Game_WarpJudge.pausef == false){
				//岩の接触判定
				if((enn==40) || (enn==44)) if((ent >= 6) && (col.gameObject==enp[0])){
					DestroyEnemy(false);
					return;
				}
				//嫌気ゲージ減少
				if(enhitt[0]==1) if((col.gameObject.tag == "1P") || (col.gameObject.tag == "2P")){
					Game_MyCtrl clMC = col.gameObject.GetComponent<Game_MyCtrl>();
					if(clMC.GetDie() == 0){
						// Enemy 25 does nothing until ent reaches 10; then it plays a sound and
						// heals by ena[0] and removes itself, so it acts once. Other ena[0] values
						// only remove it.
						if(enn == 25){ //回復の泉
							if(ent >= 10){
								switch((int)ena[0]){
									case 0:
										soundM.sePlay(34,0.375f*Title_ButtonCtrl.sevol);
										if(Game_WarpJudge.level == 3){ //鬼嫌モード
											// Heals are capped at the maximum: life 5 of 6 plus 2
											// gives Min(7,6) = 6.
											Game_WarpJudge.mylife[0] = Mathf.Min(Game_WarpJudge.mylife[0] + 1,Game_WarpJudge.mylifem[0]);
											bgWJ.DrawGuage(0);
											if(Game_WarpJudge.mychara[1] != -1){ //二人プレイ
												Game_WarpJudge.mylife[1] = Mathf.Min(Game_WarpJudge.mylife[1] + 1,Game_WarpJudge.mylifem[1]);
												bgWJ.DrawGuage(1);
											}
										} else {
											Game_WarpJudge.mylife[0] = Mathf.Min(Game_WarpJudge.mylife[0] + 2,Game_WarpJudge.mylifem[0]);
											bgWJ.DrawGuage(0);
											if(Game_WarpJudge.mychara[1] != -1){ //二人プレイ
												Game_WarpJudge.mylife[1] = Mathf.Min(Game_WarpJudge.mylife[1] + 2,Game_WarpJudge.mylifem[1]);
												bgWJ.DrawGuage(1);
											}
										}
										break;
									case 1:
										soundM.sePlay(34,0.375f*Title_ButtonCtrl.sevol);
										Game_WarpJudge.mylife[0] = Game_WarpJudge.mylifem[0];
										bgWJ.DrawGuage(0);
										if(Game_WarpJudge.mychara[1] != -1){ //二人プレイ
											Game_WarpJudge.mylife[1] = Game_WarpJudge.mylifem[1];
											bgWJ.DrawGuage(1);
										}
										break;
								}
								Destroy(this.gameObject); //回復の泉を消す
								return;
							}
						} else {
							if(!endie){
								// Dead enemies never hurt, and a player with muteki above 0 takes
								// no life loss.
								if(clMC.GetMuteki() <= 0){ //嫌気ゲージ減少
									soundM.sePlay(enhitz+27,0.375f*Title_ButtonCtrl.sevol); //ダメージ音
									if(enn == 57 || enn == 58){ //西洋風剣骸骨の攻撃1と2
										// Enemies 57 and 58 take 2 life when ena[2] is odd and 1
										// otherwise; Max keeps life from going below 0.
										if((int)ena[2] % 2 == 1){
											Game_WarpJudge.mylife[clMC.GetID()] = Mathf.Max(Game_WarpJudge.mylife[clMC.GetID()] - 2,0);
										} else {
											Game_WarpJudge.mylife[clMC.GetID()] = Mathf.Max(Game_WarpJudge.mylife[clMC.GetID()] - 1,0);
										}
									} else {
										Game_WarpJudge.mylife[clMC.GetID()] = Mathf.Max(Game_WarpJudge.mylife[clMC.GetID()] - 1,0);
									}
									bgWJ.DrawGuage(clMC.GetID());
									clMC.SetAttackNum(0); //技出し攻撃回数
									clMC.SetAttackTime(0); //技出し攻撃発生時間
									// On level 1 and up, jump state 2 falls back to 1 when hit.
									if(Game_WarpJudge.level >= 1) if(clMC.GetJump() == 2) clMC.SetJump(1);
									if(Game_WarpJudge.mylife[clMC.GetID()] > 0){ //0以上の場合
										if(Game_WarpJudge.level != 0){ //死んでいるかどうか
											// Reaction number: with enhitz below 4 it is enhitz+1
											// if the enemy lies on the side given by GetHoko and
											// enhitz+5 if not, so enhitz 2 gives 3 or 7; enhitz 4
											// or more gives enhitz+5. Level 0 sets no reaction.
											if(enhitz < 4){
												if(enn == 56 || enn == 68){ //下を向いている骸骨と剣骸骨
													// For 56 and 68 the side is taken from enp[0]'s
													// position, not this enemy's.
													if(Mathf.Sign(enp[0].GetComponent<Game_EnemyCtrl>().GetPos().x - clMC.GetPos().x) == clMC.GetHoko()) clMC.SetDamageNum(enhitz+1); //見ている方向
													else clMC.SetDamageNum(enhitz+5); //見ている逆の方向
												} else {
													if(Mathf.Sign(enx - clMC.GetPos().x) == clMC.GetHoko()) clMC.SetDamageNum(enhitz+1); //見ている方向
													else clMC.SetDamageNum(enhitz+5); //見ている逆の方向
												}
											} else {
												clMC.SetDamageNum(enhitz-4+9);
											}
											if(enhitz == 0) clMC.SetDamageTime(20);
											else clMC.SetDamageTime(40);
										}
										// Every hit that leaves life above 0 gives 134 of muteki,
										// which blocks the next contacts through the check above.
										clMC.SetMuteki(134); //無敵を出す
									} else { //死んだ時
										// At 0 life the player is marked dead, loses horizontal
										// speed but keeps vertical, and is taken off any lift.
										soundM.sePlay(33,0.375f*Title_ButtonCtrl.sevol); //死んだ音
										clMC.SetDie(1); //死んでいる状態
										clMC.SetCVec(new Vector2(0,clMC.GetCVec().y));
										clMC.SetLift(null);
									}
								}
								// Enemies 57, 58 and 64 get encvx -100 on any contact with a
								// living player while they are alive, even when the player was
								// invulnerable.
								if(enn == 57 || enn == 58 || enn==64) encvx = -100f;
							}
						}
					}
				}
				//乗る判定
				if(enhitt[0]==3){
					if(col.gameObject.tag == "LiftCol_E"){ //エネミー運搬判定ブロックコライダー
						var clEC = col.gameObject.transform.parent.GetComponent<Game_EnemyCtrl>();
						// A riding enemy must be alive, have GetHitB true and not be this object.
						if(clEC.GetDie() == false && clEC.GetHitB() == true && this.gameObject != clEC.gameObject){
							if(clEC.GetLift()==null){ //何かの足場に触れていない場合
								// A free rider attaches only when its vertical speed is at most
								// envy, so a rider moving up faster than the platform passes
								// through.
								if(clEC.GetVec().y <= envy) { //下方向へ引っ張られる場合
				    				clEC.SetPos(new Vector2(clEC.GetPos().x,eny - clEC.GetLiftHeight()));
									clEC.SetLift(this.gameObject);
									// Screen position is ((pos - scroll) - 200) * 2, rounded,
									// times 0.005: pos x 300 with scroll 0 gives Round(200) *
									// 0.005 = 1.0, so positions snap to half pixels at 100 pixels
									// per unit.
									clEC.transform.position = new Vector3(Mathf.Round(((clEC.GetPos().x - Game_FieldScrl.scrx) - 200) * 2) * 0.005f,Mathf.Round(((clEC.GetPos().y - Game_FieldScrl.scry) - 120) * 2) * 0.005f,0); //当たり判定の関係でレンダリングの値をずらす
								}
							} else if(clEC.GetLift()==this.gameObject){
								// The condition is only true when both ret_vhrec flags are set and
								// envy is exactly 0; only then is the snap skipped for a rider
								// already on this platform.
								if(!(clEC.GetSHB().ret_vhrec[0] && envy <= 0 && clEC.GetSHB().ret_vhrec[1] && envy >= 0)){ //上から跨った時上方向への速度が消失する対策
				    				clEC.SetPos(new Vector2(clEC.GetPos().x,eny - clEC.GetLiftHeight()));
									clEC.transform.position = new Vector3(Mathf.Round(((clEC.GetPos().x - Game_FieldScrl.scrx) - 200) * 2) * 0.005f,Mathf.Round(((clEC.GetPos().y - Game_FieldScrl.scry) - 120) * 2) * 0.005f,0); //当たり判定の関係でレンダリングの値をずらす
								}
							}
						}
					} else if(col.gameObject.tag == "LiftCol_1" || col.gameObject.tag == "LiftCol_2"){ //プレイヤー運搬判定ブロックコライダー
						Game_MyCtrl clMC = col.gameObject.transform.parent.GetComponent<Game_MyCtrl>();
						if(clMC.GetDie() == 0){
							if(clMC.GetLift() == null){ //何かの足場に触れていない場合
								if(clMC.GetVec().y <= envy){ //下方向へ引っ張られる場合
				    				// Players are placed at eny + 16, a fixed offset, where
				    				// enemies use eny minus their own GetLiftHeight.
				    				clMC.SetPos(new Vector2(clMC.GetPos().x,eny + 16));
									clMC.SetLift(this.gameObject);
									clMC.transform.position = new Vector3(Mathf.Round(((clMC.GetPos().x - Game_FieldScrl.scrx) - 200) * 2) * 0.005f,Mathf.Round(((clMC.GetPos().y - Game_FieldScrl.scry) - 120) * 2) * 0.005f,0); //当たり判定の関係でレンダリングの値をずらす
								}
							} else if(clMC.GetLift() == this.gameObject){
								if(!(clMC.GetSHB().ret_vhrec[0] && envy <= 0 && clMC.GetSHB().ret_vhrec[1] && envy >= 0)){ //上から跨った時上方向への速度が消失する対策
				    				clMC.SetPos(new Vector2(clMC.GetPos().x,eny + 16));
									clMC.transform.position = new Vector3(Mathf.Round(((clMC.GetPos().x - Game_FieldScrl.scrx) - 200) * 2) * 0.005f,Mathf.Round(((clMC.GetPos().y - Game_FieldScrl.scry) - 120) * 2) * 0.005f,0); //当たり判定の関係でレンダリングの値をずらす
								}
							}
						}
					}
				}
				//ショットの当たり判定
				if(enhitt[1] != 0){ if(endie == false){
					if(col.gameObject.tag == "Enemy"){
						Game_EnemyCtrl clEC = col.gameObject.GetComponent<Game_EnemyCtrl>();
						if(clEC.GetHitType(0) == 2){
							// enmuta keeps a cooldown per GetAct(0) value; a hit sets it to 48,
							// and no more damage from that value is taken while it stays above 0.
							if(enmuta[(int)clEC.GetAct(0)]<=0){
								// Numbers 36-39 give 0, 40-45 give 1, 46-49 give 2 and 50-55 give
								// 3; numbers outside keep 0.
								switch(clEC.GetNum()){
									case 36:
									case 37:
									case 38:
									case 39:clhit[0] = 0;break;
									case 40:
									case 41:
									case 42:
									case 43:
									case 44:
									case 45:clhit[0] = 1;break;
									case 46:
									case 47:
									case 48:
									case 49:clhit[0] = 2;break;
									case 50:
									case 51:
									case 52:
									case 53:
									case 54:
									case 55:clhit[0] = 3;break;
								}
								// Direction is the sign of the incoming x speed, or when that is 0
								// the sign of this enemy's x minus the incoming x.
								if(clEC.GetVec().x == 0) clhit[1] = (int)Mathf.Sign(enx - clEC.GetPos().x); else clhit[1] = (int)Mathf.Sign(clEC.GetVec().x);
								switch(clEC.GetNum()){
									case 36:
									case 40:
									case 46:
									case 50:
									case 51:clhit[2] = 0;break;
									case 37:
									case 42:
									case 47:
									case 52:
									case 53:clhit[2] = 1;break;
									case 38:
									case 43:
									case 48:
									case 54:clhit[2] = 2;break;
									case 39:
									case 41:
									case 44:
									case 45:
									case 49:
									case 55:clhit[2] = 3;break;
								}
								switch(clEC.GetNum()){
									case 36:
									case 40:
									case 46:
									case 50:
									case 51:clhit[3] = 0;break; //吸い込みっぱなし
									default:clhit[3] = 1;break; //吸い込みっぱなし
								}
								if(clEC.GetNum() == 36 || clEC.GetNum() == 37 || clEC.GetNum() == 38 || (40 <= clEC.GetNum() && clEC.GetNum() <= 53)){ //スター、シャイニースター、スライド、低空飛行もどきの場合
									// Enemy 69 is spawned midway between the two box centers:
									// centers at x 100 and 140 put it at 120.
									enpEB.EnemyBorn(-1,69,((clEC.GetPos().x + clEC.GetColP(0)) + enx + px) / 2f,((clEC.GetPos().y + clEC.GetColP(1)) + eny + py) / 2f,new GameObject[]{null,null},null); //黒い粉を出す
								}
								enmuta[(int)clEC.GetAct(0)] = 48; //当たり判定の時間
								// enhitt[1] == 2, or eng set with clhit[3] 0 (numbers 36, 40, 46,
								// 50, 51), turns the hit into a miss that only plays a sound.
								if(enhitt[1] == 2 || (eng == true && clhit[3]==0)){ //ゴールドミス
									if(enmutd <= 0 && enmutg <= 0){ //無敵時間
										soundM.sePlay(51,0.375f*Title_ButtonCtrl.sevol); //オブジェクトゴールド命中音
									}
								} else { if(endie == false) if(enmutd <= 0 && enmutg <= 0){ //命中
									// For enn 0-23 and 56-68 damage is the incoming life times 1,
									// 2, 3 or 10 by clhit[2]: life 2 with clhit[2] 3 removes 20.
									// Others take the life once.
									if((0 <= enn && enn <= 23) || (56 <= enn && enn <= 68)){ //森のスライム、水の女神、スケルトン関連限定
										switch(clhit[2]){
											case 0:DamageEnemy(clEC,clhit[0],clhit[1],true,clEC.GetLife());break;
											case 1:DamageEnemy(clEC,clhit[0],clhit[1],true,clEC.GetLife()*2);break;
											case 2:DamageEnemy(clEC,clhit[0],clhit[1],true,clEC.GetLife()*3);break;
											case 3:DamageEnemy(clEC,clhit[0],clhit[1],true,clEC.GetLife()*10);break;
											default:break;
										}
									} else DamageEnemy(clEC,clhit[0],clhit[1],true,clEC.GetLife());
								}}
								// endie was false on entry, so true here means this hit killed it;
								// the gauge of player Floor(GetAct(0)/16) gains 48 or 16, capped
								// at myskillm[...,3]; GetAct(0) 20 feeds player 1, drawn as gauge
								// 3.
								if(endie == true){
									if(0 <= enn && enn <= 23){
										Game_WarpJudge.myskill[Mathf.FloorToInt(clEC.GetAct(0) / 16f)] = Mathf.Min(Game_WarpJudge.myskill[Mathf.FloorToInt(clEC.GetAct(0) / 16f)] + 48,Game_WarpJudge.myskillm[Mathf.FloorToInt(clEC.GetAct(0) / 16f),3]);
										bgWJ.DrawGuage(Mathf.FloorToInt(clEC.GetAct(0) / 16f) + 2);
									}
									if(56 <= enn && enn <= 68){
										Game_WarpJudge.myskill[Mathf.FloorToInt(clEC.GetAct(0) / 16f)] = Mathf.Min(Game_WarpJudge.myskill[Mathf.FloorToInt(clEC.GetAct(0) / 16f)] + 16,Game_WarpJudge.myskillm[Mathf.FloorToInt(clEC.GetAct(0) / 16f),3]);
										bgWJ.DrawGuage(Mathf.FloorToInt(clEC.GetAct(0) / 16f) + 2);
									}
								} else {
									//回復の羽がまだ吸い込まれていない場合
									if(enn == 31 && ena[1] == 1f){
										// Enemy 31 in state 1 moves to state 2, keeps the old
										// ena[2] in anit[3], sets ena[2] to 6 and stops moving.
										ena[1] = 2f;
										anit[3] = (int)ena[2];
										ena[2] = 6f;
										encvx = 0;
										encvy = 0;
									}
								}
								// After the hit, 36, 38, 43 and 47 are destroyed; 41, 44 and 45
								// are destroyed by enemy 62 and otherwise burst into 12 enemy-45
								// spawns; 50 bursts into 6 enemy-51 spawns and is destroyed; the
								// rest stay.
								switch(clEC.GetNum()){
									case 36: //スター
									case 38: //スライド
									case 43: //壊れやすいブロック
									case 47: 
										clEC.DestroyEnemy(false); //消滅
										break;
									case 41:
									case 44:
									case 45:
										if(enn == 62){
											clEC.DestroyEnemy(false); //消滅
											break;
										}
										for(int i=0;i<12;i++){ //粒を放つ
											enpEB.EnemyBorn(-1,45,((clEC.GetPos().x + clEC.GetColP(0)) + enx + px) / 2f,((clEC.GetPos().y + clEC.GetColP(1)) + eny + py) / 2f,new GameObject[]{null,null},new float[]{clEC.GetAct(0),i});
										}
										break;
									case 50: //爆弾、倒して回るの場合
										soundM.sePlay(25,0.375f*Title_ButtonCtrl.sevol); //射撃音_大
										for(int i=0;i<6;i++){ //粒を放つ
											enpEB.EnemyBorn(-1,51,clEC.GetPos().x + clEC.GetColP(0),clEC.GetPos().y + clEC.GetColP(1),new GameObject[]{null,null},new float[]{clEC.GetAct(0),i});
										}
										clEC.DestroyEnemy(false); //消滅
										break;
									default:
										break;
								}
							} else if(clEC.GetNum() == 43){ //壊れやすいブロック
								// While the cooldown runs, 43 still breaks with powder, but deals
								// no damage.
								enpEB.EnemyBorn(-1,69,((clEC.GetPos().x + clEC.GetColP(0)) + enx + px) / 2f,((clEC.GetPos().y + clEC.GetColP(1)) + eny + py) / 2f,new GameObject[]{null,null},null); //黒い粉を出す
								clEC.DestroyEnemy(false); //自分を消滅させる
							}
						}
					}
				}}
			}
		}
	}

	//敵の「嫌気ゲージ減少」設定
	public void DamageEnemy(Game_EnemyCtrl clEC,int beatpn,int beatph,bool shotf,int minusl){
		// enmax keeps life before the subtraction so enemy 63 can pass on exactly what was
		// removed: 5 minus 3 leaves 2 and passes 3.
		int enmax=enlife;
		enlife = enlife - minusl;
		if(enlife > 0) { //嫌気ゲージ(生きてる場合)
			if(enn != 28){ //水玉
				soundM.sePlay(50,0.375f*Title_ButtonCtrl.sevol); //ダメージ音
			}
			// Numbers 26-35 redraw gauge 4 and get enmutd (300 for 34, else 90) only when clEC is
			// not null, so damage passed on with null sets none.
			if(26 <= enn && enn <= 35){ //ボス系
				bgWJ.DrawGuage(4);
				endam = 0;
				if(clEC != null){
					if(enn == 34){
						enmutd = 300;
					} else {
						enmutd = 90;
					}
				}
				if(enn == 33){ //鳴釜
					switch(Game_WarpJudge.level){
						case 0:
						case 1:
							// Random.Range with ints excludes the top, giving 3-4 on levels 0-1
							// and 3-5 on levels 2-3; state 4 waits longer than the others.
							ena[1] = Random.Range(0,2) + 3;
							if(ena[1] == 4) ena[2] = 80f;
							else ena[2] = 65f;
							break;
						case 2:
						case 3:
							ena[1] = Random.Range(0,3) + 3;
							if(ena[1] == 4) ena[2] = 70f;
							else ena[2] = 55;
							break;
					}
					encvx = 0;
					encvy = 0;
					eng = true;
					return;
				}
			} else {
				if(enn == 63){ //本体へダメージを渡す
					// Enemy 63 passes its loss to enp[0] with clEC null and keeps only its own
					// enmutd of 90.
					enp[0].GetComponent<Game_EnemyCtrl>().DamageEnemy(null,beatpn,beatph,shotf,enmax - enlife);
					endam = 0;
					enmutd = 90;
					return;
				}
				// Other enemies get 10 of endam and of enmutd per surviving hit.
				endam = 10;
				enmutd = 10;
				// Enemies 10 and 11 switch to state 1 or 2 with a wait of 240 or 210 by level; 10
				// also shrinks its collider to 28 by 16 at offset 0.
				if(enn == 10 || enn == 11){
					if(enn == 10){
						ena[1] = 1f;
						px = 0;
						py = 0;
						w = 28;
						h = 16;
						enBC.offset = new Vector2(px,py);
						enBC.size = new Vector2(w,h);
					} else {
						ena[1] = 2f;
					}
					switch(Game_WarpJudge.level){
						case 0:
						case 1:
							ena[2] = 240f;
							break;
						case 2:
						case 3:
							ena[2] = 210f;
							break;
					}
					encvx = 0;
					encvy = 0;
					eng = true;
					return;
				}
			}
		} else { //嫌気ゲージ(死ぬ場合)
			if(26 <= enn && enn <= 35){ //ボス系
				if(enn != 28){ //水玉
					soundM.sePlay(33,0.375f*Title_ButtonCtrl.sevol); //死んだ音
					soundM.sePlay(50,0.375f*Title_ButtonCtrl.sevol); //ダメージ音
				}
				if(Game_WarpJudge.stage == 6 && Game_WarpJudge.area == 2){ //ボス戦の開始
					soundM.bgmPlay(07,0.25f*Title_ButtonCtrl.bgmvol);
					Game_StageInit.obgm = 7;
				}
				if(Game_WarpJudge.stage == 7 && Game_WarpJudge.area == 8){ //完全に死んだとき
					soundM.bgmStop();
					Game_StageInit.obgm = -1;
				}
				bgWJ.DrawGuage(4);
				ena[1] = beatpn;
				endie = true;
				// The dying boss drifts 1/128 per step, its direction set by flipX; ena[1] keeps
				// beatpn.
				if(enSR.flipX) encvx = 0.0078125f; else encvx = -0.0078125f;
				encvy = 0;
				ena[2] = 2001;
			} else {
				if(enn == 63){ //デッは同時ダメージ、わざわざ2回処理しない
					soundM.sePlay(33,0.375f*Title_ButtonCtrl.sevol); //死んだ音
					soundM.sePlay(50,0.375f*Title_ButtonCtrl.sevol); //ダメージ音
					// Enemy 63 passes its whole pre-hit life to enp[0] and dies with the same
					// drift instead of being handled twice.
					enp[0].GetComponent<Game_EnemyCtrl>().DamageEnemy(null,beatpn,beatph,shotf,enmax);
					ena[1] = beatpn;
					endie = true;
					if(enSR.flipX) encvx = 0.0078125f; else encvx = -0.0078125f;
					encvy = 0;
					ena[2] = 2001;
				} else {
					// The endie check makes enemy 62 lower enp[0]'s ena[3] once only, even if hit
					// again after dying.
					if(enn == 62 && endie == false) enp[0].GetComponent<Game_EnemyCtrl>().ena[3]--; //自機関連の場合は落ちてるのに上限突破しておくやつ
					if(56 <= enn && enn <= 68){ //超巨大骸骨を特別にする
						soundM.sePlay(50,0.375f*Title_ButtonCtrl.sevol); //ダメージ音
					}
					ena[1] = beatpn;
					endie = true;
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject == null) return;
		// First contact runs the full stay logic at once.
		OnTriggerStay2D(col);
	}

	void OnTriggerExit2D(Collider2D col){
		if(col.gameObject == null) return;
		if(Game_WarpJudge.gamef == 1){
			// The box is refreshed the same way as on stay.
			px = enBC.offset.x;
			py = enBC.offset.y;
			w = enBC.size.x;
			h = enBC.size.y;
			if(transform.localScale.x != 0.01f) w = w * transform.localScale.x * 100;
			if(transform.localScale.y != 0.01f) h = h * transform.localScale.y * 100;
			if(Game_WarpJudge.pausef == false){
				if(enhitt[0]==3){ //乗る判定
					if(col.gameObject.tag == "LiftCol_E"){ //エネミー運搬判定ブロックコライダー
						var clEC = col.gameObject.transform.parent.GetComponent<Game_EnemyCtrl>();
						if(clEC.GetDie() == false && clEC.GetHitB() == true && this.gameObject != clEC.gameObject){
							// A rider is released only if its lift is this object, so leaving one
							// platform while on another keeps it riding.
							if(clEC.GetLift()==this.gameObject){ //乗っているオブジェクトと一致しているか
								clEC.SetLift(null);
							}
						}
					} else if(col.gameObject.tag == "LiftCol_1" || col.gameObject.tag == "LiftCol_2"){ //1Pと2Pの運搬判定ブロック
						var clMC = col.gameObject.transform.parent.GetComponent<Game_MyCtrl>();
						if(clMC.GetDie() == 0){
							if(clMC.GetLift()==this.gameObject){ //乗っているオブジェクトと一致しているか
								clMC.SetLift(null);
							}
						}
					}
				}
			}
		}
	}
}
