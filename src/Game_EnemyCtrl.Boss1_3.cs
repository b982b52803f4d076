/*
 * Runs three boss behaviours for the enemy controller, and each call advances the boss by one
 * tick. Each boss starts when ent is 0: it sets enlife by Game_WarpJudge.level, reports that life
 * through bgWJ.OnBoss, and seeds a state machine. In that machine ena[1] holds the current state
 * and ena[2] counts ticks down to the next change. Boss_1 picks its sprite and facing from the
 * state and the turn counter anit[0], then acts, applies gravity and lets SHB.SpHitBG settle its
 * movement against the background. Boss_2 only toggles ena[1] on a random timer while alive, and
 * after death counts on to clear marked field cells and remove itself. Boss_3 eases vertically
 * toward a target height kept in ena[3], then shoots according to its state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//==========================================
//敵のコントローラー(Ver.B1)
//==========================================
public partial class Game_EnemyCtrl : MonoBehaviour{
	
	//02. 炎の神
	void Boss_1(){
		//初期化
		if(ent==0){
			// Levels 2 and 3 share the largest life. Any other level leaves enlife as it was.
			switch(Game_WarpJudge.level){
			case 0:
				enlife = 90;
				break;
			case 1:
				enlife = 120;
				break;
			case 2:
			case 3:
				enlife = 150;
				break;
			}
			// enlife is set above, so OnBoss receives the starting life.
			bgWJ.OnBoss(1, gameObject, enlife);
			encvx = 0f;
			encvy = 0f;
			ena[1] = 0f;
			// The first choice of action comes after a 20-tick wait in state 0.
			ena[2] = 20f;
		}
		// envx and envy are cleared on every call and then build up only this tick's displacement.
		envx = 0f;
		envy = 0f;
		//アニメ設定
		if(!endie){
			// anit[0] steps by one per tick between 0 and 7 toward the side the boss should face.
			// When it is -1 it jumps straight to an end. Values 1-6 show the turning frame 2.
			// Mathf.Sign returns 1 for zero, so a player at exactly enx counts as being to the
			// right.
			switch((int)ena[1]){
			case 0:
			case 5:
				if(anit[0] == -1){
					if(Mathf.Sign(myMC.GetPos().x-enx)==1f && anit[0]<7){
						anit[0] = 7;
					} else {
						anit[0] = 0;
					}
				} else {
					if(Mathf.Sign(myMC.GetPos().x-enx)==1f && anit[0]<7){
						anit[0] = Mathf.Min(anit[0]+1,7);
					} else if(Mathf.Sign(myMC.GetPos().x-enx)==-1f && anit[0]>0){
						anit[0] = Mathf.Max(anit[0]-1,0);
					}
				}
				anit[1] = -1;
				anit[2] = -1;
				if(1<=anit[0] && anit[0]<4){
					anic = 2;
					if(Mathf.Sign(myMC.GetPos().x-enx)==1f){
						anic += 100;
					}
				} else if(4<=anit[0] && anit[0]<7){
					anic = 2;
					if(Mathf.Sign(myMC.GetPos().x-enx)==-1f){
						anic += 100;
					}
				} else {
					anic = 1;
				}
				break;
			case 1:
				if(anit[0] == -1){
					if(encvx >= 0f && anit[0]<7){
						anit[0] = 7;
					} else {
						anit[0] = 0;
					}
				} else {
					if(encvx >= 0f && anit[0]<7){
						anit[0] = Mathf.Min(anit[0]+1,7);
					} else if(encvx < 0f && anit[0]>0){
						anit[0] = Mathf.Max(anit[0]-1,0);
					}
				}
				// anit[1] loops from 0 to 15 while walking. anit[1]/2+3 then gives walk frames 3
				// to 10, two ticks each. For example, anit[1]=9 gives frame 7.
				anit[1] = (anit[1]+1)%16;
				anit[2] = -1;
				if(1<=anit[0] && anit[0]<4){
					anic = 2;
					if(encvx >= 0f){
						anic += 100;
					}
				} else if(4<=anit[0] && anit[0]<7){
					anic = 2;
					if(encvx < 0f){
						anic += 100;
					}
				} else {
					anic = anit[1]/2+3;
				}
				break;
			case 2:
				// A hopping boss faces the player while standing and faces its motion while
				// moving.
				if(encvx == 0f){
					if(anit[0] == -1){
						if(Mathf.Sign(myMC.GetPos().x-enx)==1f && anit[0]<7){
							anit[0] = 7;
						} else {
							anit[0] = 0;
						}
					} else {
						if(Mathf.Sign(myMC.GetPos().x-enx)==1f && anit[0]<7){
							anit[0] = Mathf.Min(anit[0]+1,7);
						} else if(Mathf.Sign(myMC.GetPos().x-enx)==-1f && anit[0]>0){
							anit[0] = Mathf.Max(anit[0]-1,0);
						}
					}
				} else {
					if(anit[0] == -1){
						if(encvx >= 0f && anit[0]<7){
							anit[0] = 7;
						} else {
							anit[0] = 0;
						}
					} else {
						if(encvx >= 0f && anit[0]<7){
							anit[0] = Mathf.Min(anit[0]+1,7);
						} else if(encvx < 0f && anit[0]>0){
							anit[0] = Mathf.Max(anit[0]-1,0);
						}
					}
				}
				anit[1] = -1;
				if(1<=anit[0] && anit[0]<4){
					anic = 2;
					if(encvx == 0f){
						if(Mathf.Sign(myMC.GetPos().x-enx)==1f){
							anic += 100;
						}
					} else if(encvx >= 0f){
						anic += 100;
					}
				} else if(4<=anit[0] && anit[0]<7){
					anic = 2;
					if(encvx == 0f){
						if(Mathf.Sign(myMC.GetPos().x-enx)==-1f){
							anic += 100;
						}
					} else if(encvx < 0f){
						anic += 100;
					}
				} else {
					// Takeoff sets anit[2] to 6. While rising it counts down to 3, showing frame
					// 11 and then 12. While falling it counts to 0, showing 11 and then 13.
					if(encvy == 0f){
						anic = 1;
					} else if(encvy >= 0f){
						if(anit[2]>3){
							anic = 11;
						} else {
							anic = 12;
						}
						anit[2] = Mathf.Max(anit[2]-1,3);
					} else {
						if(anit[2]>0){
							anic = 11;
						} else {
							anic = 13;
						}
						anit[2] = Mathf.Max(anit[2]-1,0);
					}
				}
				break;
			case 3:
			case 4:
				anit[0] = -1;
				anit[1] = -1;
				anit[2] = -1;
				// States 3 and 4 start at 75, so frame 14 shows for the first three ticks (75 to
				// 73) and for the last ticks (3 and below).
				if(ena[2]>72f || ena[2]<=3f){
					anic = 14;
				} else {
					anic = 15;
				}
				break;
			case 6:
				if(anit[0] == -1){
					if(Mathf.Sign(myMC.GetPos().x-enx)==1f && anit[0]<7){
						anit[0] = 7;
					} else {
						anit[0] = 0;
					}
				} else {
					if(Mathf.Sign(myMC.GetPos().x-enx)==1f && anit[0]<7){
						anit[0] = Mathf.Min(anit[0]+1,7);
					} else if(Mathf.Sign(myMC.GetPos().x-enx)==-1f && anit[0]>0){
						anit[0] = Mathf.Max(anit[0]-1,0);
					}
				}
				anit[1] = -1;
				anit[2] = -1;
				if(1<=anit[0] && anit[0]<4){
					anic = 2;
					if(Mathf.Sign(myMC.GetPos().x-enx)==1f){
						anic += 100;
					}
				} else if(4<=anit[0] && anit[0]<7){
					anic = 2;
					if(Mathf.Sign(myMC.GetPos().x-enx)==-1f){
						anic += 100;
					}
				} else {
					// Frame 14 again shows only for the first three ticks: it starts at 56, or at
					// 36 on levels 2 and 3, where the >33 test applies.
					if(ena[2]>53f || (Game_WarpJudge.level>=2 && ena[2]>33f) || ena[2]<=3f){
						anic = 14;
					} else {
						anic = 15;
					}
				}
				break;
			}
			// anic packs the sprite index in its last two digits, plus 100 for flipX and 200 for
			// flipY. For example, 102 gives Chr[2] flipped on X.
			enSR.sprite = Chr[anic % 100];
			enSR.flipX = anic/100%2==1;
			enSR.flipY = anic/200%2==1;
			// XOR with the facing side mirrors the whole turn sequence. State 4 always inverts the
			// flip, and state 3 leaves it alone.
			switch((int)ena[1]){
			case 0:
			case 5:
			case 6:
				enSR.flipX = enSR.flipX ^ Mathf.Sign(myMC.GetPos().x-enx)==-1f;
				break;
			case 1:
				enSR.flipX = enSR.flipX ^ encvx < 0f;
				break;
			case 2:
				if(encvx == 0f){
					enSR.flipX = enSR.flipX ^ Mathf.Sign(myMC.GetPos().x-enx)==-1f;
				} else {
					enSR.flipX = enSR.flipX ^ encvx < 0f;
				}
				break;
			case 4:
				enSR.flipX = !enSR.flipX;
				break;
			}
		} else {
			anic = 0;
			enSR.sprite = Chr[anic];
			enSR.flipX = encvx >= 0f;
			enSR.flipY = false;
		}
		//アクション
		if(!endie){
			switch((int)ena[1]){
			case 0:
				ena[2]--;
				if(ena[2]==0){
					// From idle the boss walks (state 1) or hops (state 2), with equal odds.
					if(Random.value<0.5f){
						ena[1] = 1;
						// Random.Range(0,19) returns 0 to 18, so a walk lasts 60 to 150 ticks in
						// steps of 5.
						ena[2] = Random.Range(0,19)*5 + 60;
						switch(Game_WarpJudge.level){
						case 0:
						case 1:
							encvx = Mathf.Sign(myMC.GetPos().x-enx)*1.5f;
							break;
						case 2:
						case 3:
							encvx = Mathf.Sign(myMC.GetPos().x-enx)*2.25f;
							break;
						}
						encvy = 0f;
					} else {
						ena[1] = 2;
						switch(Game_WarpJudge.level){
						case 0:
						case 1:
							ena[2] = 18;
							break;
						case 2:
						case 3:
							// The result is 6, 12, 18 or 24. Each 6 ticks in state 2 makes one
							// hop.
							ena[2] = Random.Range(1,5)*6;
							break;
						}
						encvx = 0f;
						encvy = 0f;
					}
				}
				break;
			case 1:
				ena[2]--;
				if(ena[2]==0){
					// On levels 0 and 1 this branch always runs, and on levels 2 and 3 two thirds
					// of the time. ena[3] goes up with each spawn in states 3 and 4. While ena[3]
					// is above 0, state 5 replaces firing.
					if(Game_WarpJudge.level<2 || Random.value<2f/3f){
						if(ena[3]<=0){
							if(Mathf.Sign(myMC.GetPos().x-enx)==1f){
								ena[1] = 3;
							} else {
								ena[1] = 4;
							}
							ena[2] = 75f;
							encvx = 0f;
							encvy = 0f;
						} else {
							ena[1] = 5;
							switch(Game_WarpJudge.level){
							case 0:
							case 1:
								ena[2] = 60;
								break;
							case 2:
							case 3:
								ena[2] = 40;
								break;
							}
							encvx = 0f;
							encvy = 0f;
						}
					} else {
						ena[1] = 6;
						switch(Game_WarpJudge.level){
						case 0:
						case 1:
							ena[2] = 56;
							break;
						case 2:
						case 3:
							ena[2] = 36;
							break;
						}
						encvx = 0f;
						encvy = 0f;
					}
				}
				break;
			case 2:
				// The timer stops on values that are 4 mod 6 while the boss is in the air. For
				// example, 18 takes off at 16, 10 and 4 and reaches 0 after the third landing.
				if(ena[2]%6!=4){
					ena[2]--;
					if(ena[2]%6==4){
						anit[2] = 6;
						soundM.sePlay(45,0.375f*Title_ButtonCtrl.sevol);
						// The horizontal speed is the gap to the player divided by 69, clamped to
						// ±16. With vy 8.625 and gravity 0.25, a hop over flat ground lasts about
						// 69 ticks, so the boss covers about that gap.
						encvx = Mathf.Min(Mathf.Max((myMC.GetPos().x-enx)/69,-16f),16f);
						encvy = 8.625f;
					}
				}
				// Landing makes encvy 0, which lets the timer move past the value it stopped on.
				if(ena[2]%6==4 && encvy==0f){
					ena[2]--;
					encvx = 0f;
					encvy = 0f;
				}
				if(ena[2]==0){
					if(Game_WarpJudge.level<2 || Random.value<2f/3f){
						if(ena[3]<=0){
							if(Mathf.Sign(myMC.GetPos().x-enx)==1f){
								ena[1] = 3;
							} else {
								ena[1] = 4;
							}
							ena[2] = 75f;
							encvx = 0f;
							encvy = 0f;
						} else {
							ena[1] = 5;
							switch(Game_WarpJudge.level){
							case 0:
							case 1:
								ena[2] = 60;
								break;
							case 2:
							case 3:
								ena[2] = 40;
								break;
							}
							encvx = 0f;
							encvy = 0f;
						}
					} else {
						ena[1] = 6;
						switch(Game_WarpJudge.level){
						case 0:
						case 1:
							ena[2] = 56;
							break;
						case 2:
						case 3:
							ena[2] = 36;
							break;
						}
						encvx = 0f;
						encvy = 0f;
					}
				}
				break;
			case 3:
			case 4:
				ena[2]--; 
				// Counting down from 75, spawns happen at 71, 65, … 5, which is twelve in all.
				// State 4 mirrors the x offset and passes 1 instead of 0.
				if(ena[2]%6==5){
					soundM.sePlay(15,0.375f*Title_ButtonCtrl.sevol);
					ena[3]++;
					if(ena[1]==3){
						enpEB.EnemyBorn(-1,62,enx+28*Mathf.Sign(myMC.GetPos().x-enx),eny,new GameObject[2]{gameObject,null},new float[1]{0f});
					} else {
						enpEB.EnemyBorn(-1,62,enx-28*Mathf.Sign(myMC.GetPos().x-enx),eny,new GameObject[2]{gameObject,null},new float[1]{1f});
					}
					eng = true;
				} else if(ena[2]==0){
					ena[1] = 0;
					switch(Game_WarpJudge.level){
					case 0:
					case 1:
						ena[2] = 40;
						break;
					case 2:
					case 3:
						ena[2] = 25;
						break;
					}
					encvx = 0f;
					encvy = 0f;
				}
				break;
			case 5:
				ena[2]--;
				if(ena[2]==0){
					// State 5 only waits, then returns to idle and clears eng.
					soundM.sePlay(37,0.375f*Title_ButtonCtrl.sevol);
					ena[1] = 0;
					switch(Game_WarpJudge.level){
					case 0:
					case 1:
						ena[2] = 60;
						break;
					case 2:
					case 3:
						ena[2] = 45;
						break;
					}
					encvx = 0f;
					encvy = 0f;
					eng = false;
				}
				break;
			case 6:
				ena[2]--;
				if(ena[2]==16f){
					soundM.sePlay(16,0.375f*Title_ButtonCtrl.sevol);
					// (−sign+1)*12 gives 0 when the player is to the right and 24 when to the
					// left. Boss_3 fills this slot of type 57 with a 48-step Atan2 angle, where 0
					// means +x and 24 means −x.
					enpEB.EnemyBorn(-1,57,enx + 12*Mathf.Sign(myMC.GetPos().x-enx),eny + 2,new GameObject[2],new float[3]{6f,(-Mathf.Sign(myMC.GetPos().x-enx)+1f)*12,6f});
				} else if(ena[2]==0){
					ena[1] = 0;
					switch(Game_WarpJudge.level){
					case 0:
					case 1:
						ena[2] = 40;
						break;
					case 2:
					case 3:
						ena[2] = 25;
						break;
					}
					encvx = 0f;
					encvy = 0f;
				}
				break;
			}
			// Gravity adds 0.25 per tick, and the fall speed is capped at 4.5.
			encvy -= 1f/4f;
			if(encvy < -4.5f) {
				encvy = -4.5f;
			}
			// The check is true only when encvy was exactly 0 before gravity was applied.
			OffsetLift(encvy==-1f/4f);
			
			envx += encvx;
			envy += encvy;
			
			// The ret_ fields must be copied right after the call, because they replace position,
			// velocity, enlift and enbv.
			SHB.SpHitBG( enn,enx,eny, envx,envy, encvx,encvy, enlift,enbv, px,py, w,h, bghx,bghy);
			enx = SHB.ret_x;
			eny = SHB.ret_y;
			encvx = SHB.ret_cvx;
			encvy = SHB.ret_cvy;
			enlift = SHB.ret_lift;
			enbv = SHB.ret_bv;
		} else {
			DeadBoss();
		}
	}
	
	//06. 氷の神
	void Boss_2(){
		int i;
		//初期化
		if(ent==0){
			switch(Game_WarpJudge.level){
			case 0:
				enlife = 240;
				break;
			case 1:
				enlife = 300;
				break;
			case 2:
			case 3:
				enlife = 360;
				break;
			}
			bgWJ.OnBoss(2, gameObject, enlife);
			encvx = 0f;
			encvy = 0f;
			ena[1] = 0f;
			// Random.Range with ints excludes its maximum, so this gives 120 to 600.
			ena[2] = Random.Range(120,601);
		}
		envx = 0f;
		envy = 0f;
		if(!endie){
			ena[2]--;
			if(ena[2]<=0){
				soundM.sePlay(38,0.375f*Title_ButtonCtrl.sevol);
				// The state flips between 0 and 1 each time the timer runs out.
				ena[1] = (ena[1]+1f)%2f;
				switch(Game_WarpJudge.level){
				case 0:
				case 1:
					ena[2] = Random.Range(560,901);
					break;
				case 2:
				case 3:
					ena[2] = Random.Range(120,601);
					break;
				}
			}
		} else {
			// The countdown goes on after death. The equality checks below fire only if ena[2]
			// passes exactly through 2000 and 1400.
			ena[2]--;
			if(ena[2]==2000){	//チェンジ
				for(i=0;i<Game_StageInit.fldh;i++){
					// i*fldw + fldw-1 is the last cell of row i. For example, with fldw 20 and row
					// 3 the index is 79. The spawn goes at the cell centre, here (312, 56), since
					// cells are 16 pixels.
					if(Game_StageInit.fld[i*Game_StageInit.fldw + Game_StageInit.fldw - 1]==74){
						Game_StageInit.fld[i*Game_StageInit.fldw + Game_StageInit.fldw - 1] = 0;
						Game_StageInit.fldhit[i*Game_StageInit.fldw + Game_StageInit.fldw - 1] = 0;
						mainBGP.SetChip(Game_StageInit.fldw-1,i,0,1f,1f,1f);
						enpEB.EnemyBorn(-1,70,(Game_StageInit.fldw-1)*16 + 8f,i*16 + 8f,new GameObject[2],new float[3]);
					}
				}
			}
			if(ena[2]==1400){	//鍵出現
				// This happens 600 ticks after the field change.
				DestroyEnemy(false);
			}
		}
	}
	
	//18. 雷の神
	void Boss_3(){
		int i;
		// gn first holds the level and is then reused for the random roll.
		float gn = 0; //ランダム値
		//初期化
		if(ent==0){
			switch(Game_WarpJudge.level){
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
			bgWJ.OnBoss(3, gameObject, enlife);
			encvx = 0.5f;
			encvy = 0f;
			ena[1] = 0f;
			ena[2] = 20f;
			// In this boss ena[3] is the target height, and it starts at the spawn height.
			ena[3] = eny;
		}
		envx = 0f;
		envy = 0f;
		if(!endie){
			switch((int)ena[1]){
			case 0:
				anic = 0;
				break;
			case 1:
				anic = 1;
				break;
			case 2:
				anic = 2;
				break;
			case 3:
			case 4:
				anic = 3;
				break;
			}
			enSR.sprite = Chr[anic % 100];
			enSR.flipX = anic/100%2==1;
			enSR.flipY = anic/200%2==1;
		} else {
			anic = 0;
			enSR.sprite = Chr[anic];
			enSR.flipX = encvx >= 0f;
			enSR.flipY = false;
		}
		//アクション
		if(!endie){
			switch((int)ena[1]){
			case 0:
				// Every state first moves eny toward ena[3] at 1.5, or 2.25 on levels 2 and 3. The
				// step is clamped to the remaining distance so eny lands exactly on the target.
				// For example, from 100 toward 69 the step is −1.5. ena[2] counts down only while
				// the boss is at the target.
				if(eny==ena[3]){
					encvy = 0f;
					ena[2]--;
				} else if(eny<ena[3]){
					encvy = Mathf.Min(1.5f + Mathf.Floor(Game_WarpJudge.level/2)*0.75f,ena[3]-eny);
				} else {
					encvy = Mathf.Max(-1.5f - Mathf.Floor(Game_WarpJudge.level/2)*0.75f,ena[3]-eny);
				}
				if(ena[2]==0){
					gn = Game_WarpJudge.level;
					if(gn==0 || gn==1){
						gn = Random.value;
						// On levels 0 and 1 the odds are 27.5% for state 1, 27.5% for state 2 and
						// 45% for state 3. On levels 2 and 3 they are 25%, 25%, 40% and 10% for
						// state 4.
						if(gn< 11f/40f){
							ena[1] = 1;
							ena[2] = Random.Range(1,4)*40;
							ena[3] = 69;
						} else if(gn<11f/20f){
							ena[1] = 2;
							ena[2] = 50;
							ena[3] = 160;
						} else {
							ena[1] = 3;
							ena[2] = Random.Range(1,4)*60;
							// This picks a target from −5 to 59 in steps of 8.
							ena[3] = Random.Range(0,9)*8 + 32f-37f;
						}
					} else if(gn==2 || gn==3){
						gn = Random.value;
						if(gn<0.25f){
							ena[1] = 1;
							ena[2] = Random.Range(1,4)*30;
							ena[3] = 69;
						} else if(gn<0.5f){
							ena[1] = 2;
							ena[2] = 40;
							ena[3] = 160;
						} else if(gn<0.9f){
							ena[1] = 3;
							ena[2] = Random.Range(3,6)*45;
							ena[3] = Random.Range(0,9)*8 + 32f-37f;
						} else {
							ena[1] = 4;
							ena[2] = 105f;
							ena[3] = -1f;
						}
					}
				}
				break;
			case 1:
				if(eny==ena[3]){
					encvy = 0f;
					ena[2]--;
				} else if(eny<ena[3]){
					encvy = Mathf.Min(1.5f + Mathf.Floor(Game_WarpJudge.level/2)*0.75f,ena[3]-eny);
				} else {
					encvy = Mathf.Max(-1.5f - Mathf.Floor(Game_WarpJudge.level/2)*0.75f,ena[3]-eny);
				}
				// The boss fires when the timer is 1 mod 40 (30 on levels 2 and 3). For example, a
				// timer of 80 fires at 41 and at 1.
				if(Game_WarpJudge.level<2 && ena[2]%40==1f || Game_WarpJudge.level>=2 && ena[2]%30==1f){
					soundM.sePlay(36,0.375f*Title_ButtonCtrl.sevol);
					switch(Game_WarpJudge.level){
					case 0:
					case 1:
						enpEB.EnemyBorn(-1,65,enx+12,eny+91,new GameObject[2],new float[3]{6f,17f/4,17f/4});
						break;
					case 2:
					case 3:
						enpEB.EnemyBorn(-1,65,enx+12,eny+91,new GameObject[2],new float[3]{6f,6f,6f});
						break;
					}
				} else if(ena[2]==0){
					ena[1] = 0;
					switch(Game_WarpJudge.level){
					case 0:
					case 1:
						ena[2] = 40;
						break;
					case 2:
					case 3:
						ena[2] = 35;
						break;
					}
				}
				break;
			case 2:
				if(eny==ena[3]){
					encvy = 0f;
					ena[2]--;
				} else if(eny<ena[3]){
					encvy = Mathf.Min(1.5f + Mathf.Floor(Game_WarpJudge.level/2)*0.75f,ena[3]-eny);
				} else {
					encvy = Mathf.Max(-1.5f - Mathf.Floor(Game_WarpJudge.level/2)*0.75f,ena[3]-eny);
				}
				// The boss fires on odd timer values: 10 volleys from 20, or 15 from 30. Each
				// volley has two muzzles, at enx−1 and enx+43.
				if(Game_WarpJudge.level<2 && ena[2]<=20f || Game_WarpJudge.level>=2 && ena[2]<=30f){	//射撃
					if(ena[2]%2==1){
						soundM.sePlay(47,0.375f*Title_ButtonCtrl.sevol);
						switch(Game_WarpJudge.level){
						case 0:
						case 1:
							// Dividing the Atan2 result by π and multiplying by 24 gives 48 steps
							// per turn, and negative results wrap to 0–47. For example, a player
							// straight above gives 12.
							i = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y-2f-(eny+64),myMC.GetPos().x-(enx-1))/Mathf.PI*24);
							if(i<0){
								i += 48;
							}
							enpEB.EnemyBorn(-1,57,enx-1,eny+64,new GameObject[2],new float[3]{0f,i,6f});
							i = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y-2f-(eny+64),myMC.GetPos().x-(enx+43))/Mathf.PI*24);
							if(i<0){
								i += 48;
							}
							enpEB.EnemyBorn(-1,57,enx+43,eny+64,new GameObject[2],new float[3]{0f,i,6f});
							break;
						case 2:
						case 3:
							i = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y-2f-(eny+64),myMC.GetPos().x-(enx-1))/Mathf.PI*24);
							if(i<0){
								i += 48;
							}
							enpEB.EnemyBorn(-1,57,enx-1,eny+64,new GameObject[2],new float[3]{0f,i,8f});
							i = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y-2f-(eny+64),myMC.GetPos().x-(enx+43))/Mathf.PI*24);
							if(i<0){
								i += 48;
							}
							enpEB.EnemyBorn(-1,57,enx+43,eny+64,new GameObject[2],new float[3]{0f,i,8f});
							break;
						}
					}
				}
				if(ena[2]==0){
					ena[1] = 0;
					switch(Game_WarpJudge.level){
					case 0:
					case 1:
						ena[2] = 30;
						break;
					case 2:
					case 3:
						ena[2] = 25;
						break;
					}
					// After this the next target height is 136.
					ena[3] = 8*17;
				}
				break;
			case 3:
				if(eny==ena[3]){
					encvy = 0f;
					ena[2]--;
				} else if(eny<ena[3]){
					encvy = Mathf.Min(1.5f + Mathf.Floor(Game_WarpJudge.level/2)*0.75f,ena[3]-eny);
				} else {
					encvy = Mathf.Max(-1.5f - Mathf.Floor(Game_WarpJudge.level/2)*0.75f,ena[3]-eny);
				}
				// The boss fires three shots whose third values are 4.75, 3.75 and 2.75, or 5.25,
				// 4 and 2.75 on levels 2 and 3. Ten ticks later, at 1 mod the period, it picks a
				// new height, but only if it is not moving.
				if(Game_WarpJudge.level<2 && ena[2]%60==11f || Game_WarpJudge.level>=2 && ena[2]%45==11f){
					soundM.sePlay(15,0.375f*Title_ButtonCtrl.sevol);
					switch(Game_WarpJudge.level){
					case 0:
					case 1:
						for(i=0;i<3;i++){
							enpEB.EnemyBorn(-1,57,enx+31,eny+37,new GameObject[2],new float[3]{5f,0f,4f+3f/4-i*1});
						}
						break;
					case 2:
					case 3:
						for(i=0;i<3;i++){
							enpEB.EnemyBorn(-1,57,enx+31,eny+37,new GameObject[2],new float[3]{5f,0f,21f/4-i*5f/4});
						}
						break;
					}
				} else if(Game_WarpJudge.level<2 && ena[2]%60==1f || Game_WarpJudge.level>=2 && ena[2]%45==1f){
					if(encvy==0){
						ena[3] = Random.Range(0,9)*8 + 32f-37f;
					}
				} else if(ena[2]==0){
					ena[1] = 0;
					switch(Game_WarpJudge.level){
					case 0:
					case 1:
						ena[2] = 30;
						break;
					case 2:
					case 3:
						ena[2] = 25;
						break;
					}
				}
				break;
			case 4:
				if(eny==ena[3]){
					encvy = 0f;
					ena[2]--;
				} else if(eny<ena[3]){
					encvy = Mathf.Min(1.5f + Mathf.Floor(Game_WarpJudge.level/2)*0.75f,ena[3]-eny);
				} else {
					encvy = Mathf.Max(-1.5f - Mathf.Floor(Game_WarpJudge.level/2)*0.75f,ena[3]-eny);
				}
				// The test encvy==0 blocks shots while the boss travels with the timer still at
				// 105. Once at the target, the shots come at 101, 97, … 61, which is eleven.
				if(ena[2]>60 && (ena[2]-60)%4==1 && encvy==0){ //落下
					enpEB.EnemyBorn(-1,70,enx+31,eny+37,new GameObject[2],new float[]{0,1f/2,0});
				} else if(ena[2]==60){
					soundM.sePlay(17,0.375f*Title_ButtonCtrl.sevol);
					enpEB.EnemyBorn(-1,66,enx+31,eny+37,new GameObject[2]{gameObject,null},new float[1]);
				} else if(ena[2]==0){
					ena[1] = 0;
					switch(Game_WarpJudge.level){
					case 0:
					case 1:
						ena[2] = 30;
						break;
					case 2:
					case 3:
						ena[2] = 25;
						break;
					}
					ena[3] = 13*8;
				}
				break;
			}
			// Position takes the velocity directly, with no background collision. encvx keeps the
			// 0.5 set in the setup here.
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		} else {
			DeadBoss();
		}
	}
}
