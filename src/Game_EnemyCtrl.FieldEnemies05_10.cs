/*
 * Runs the per-frame behaviour of six enemy kinds, one method each. Each method sets hit points by
 * Game_WarpJudge.level while ent is 0. While endie is false it picks a cell number anic, applies
 * it to enSR, and advances movement; otherwise it calls DeadZako. anic%100 is the sprite index and
 * its hundreds digit sets mirroring, and four kinds also mirror whenever the player is to the
 * left. Timed attacks use ena[1] as the state and ena[2] as a per-frame countdown, and shots are
 * spawned through enpEB.EnemyBorn; every kind but SaitamaR sends its frame motion through
 * SHB.SpHitBG and copies the ret_ fields back.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour {
	/// <summary>
	/// Stays in place and loops four timed states: a wait, a windup, a shot state that spawns kind
	/// 56 ahead of itself, and a recovery. On level 2 and up the windup lasts 12 frames instead of
	/// 24, and the wait lasts 30 frames instead of 45.
	/// </summary>
	void Niraimu() {
		//体力を決める
		if(this.ent==0) {
			switch(Game_WarpJudge.level) {
			case 0://のーまる
				this.enlife=6;
				break;
			case 1://はーど
				this.enlife=32;
				break;
			case 2://えくすとら
			case 3:
				this.enlife=40;
				break;
			}
			this.encvx=0f;this.encvy=0f;
			this.ena[1]=0f;
			this.ena[2]=45f;
		}
		this.envx=0f;this.envy=0f;
		//向きと移動を変える
		if(!this.endie) {
			// anit[0] tracks facing from 0 (player left) to 7 (player right). -1 means unset and
			// snaps straight to an end; otherwise it moves one step per frame toward the player's
			// side, giving six turn frames, 1 to 6. Mathf.Sign returns 1 for 0, so a player at
			// exactly the same x counts as on the right.
			if(this.anit[0]==-1) {
				if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f&&this.anit[0]<7) {
					this.anit[0]=7;
				} else {
					this.anit[0]=0;
				}
			} else if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f&&this.anit[0]<7) {
				this.anit[0]=Mathf.Min(this.anit[0]+1,7);
			} else if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f&&this.anit[0]>0) {
				this.anit[0]=Mathf.Max(this.anit[0]-1,0);
			}
			// While turning, the cell is sprite 0 and the +100 cancels the XOR below, so frames 1
			// to 3 always end up mirrored and frames 4 to 6 never are. For example, at anit[0]=2
			// with the player to the right, anic is 100 and flipX is true XOR false, which is
			// true; with the player to the left, anic is 0 and flipX is false XOR true, which is
			// also true.
			if(1<=this.anit[0]&&this.anit[0]<4) {
				this.anic=0;
				if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f) {
					this.anic+=100;
				}
			} else if(4<=this.anit[0]&&this.anit[0]<7) {
				this.anic=0;
				if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f) {
					this.anic+=100;
				}
			} else {
				// At rest the cell follows the countdown, and integer division by 3 holds each
				// cell for three frames. In state 1, ena[2]=24 gives 5-11/3=2, and 16 gives 5-1=4;
				// from 13 down the result is 5, and below 13 the truncating division still yields
				// 0.
				switch((int)this.ena[1]) {
				case 0:
					this.anic=1;
					break;
				case 1://いきのみさいず
					this.anic=Mathf.Min(Mathf.Max(5-((int)this.ena[2]-13)/3,2),5);
					break;
				case 2://ひょうてきでかい
					this.anic=Mathf.Min(Mathf.Max(10-((int)this.ena[2]-13)/3,6),10);
					break;
				// State 3 starts at 21 and shows 11, then 12, then 13, which becomes 1, so its
				// last frames show the resting cell.
				case 3://いきのみあおみなくなる
					this.anic=Mathf.Min(Mathf.Max(13-((int)this.ena[2]-13)/3,11),13);
					if(this.anic>=13) {
						this.anic-=12;
					}
					break;
				}
			}
			//描画の変更
			this.enSR.sprite=this.Chr[this.anic%100];
			this.enSR.flipX=this.anic/100%2==1;
			this.enSR.flipY=this.anic/200%2==1;
			this.enSR.flipX=this.enSR.flipX^Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f;
		}
		//速度の変更
		if(!this.endie) {
			// The animation above reads ena[2] before this decrement, so it sees the value left by
			// the previous frame.
			this.ena[2]-=1f;//timer
			switch((int)this.ena[1]) {
			case 0:
				if(this.ena[2]==0f) {
					this.ena[1]=1f;
					this.ena[2]=24f;
				}
				break;
			case 1:
				if(this.ena[2]==0f || (Game_WarpJudge.level>=2 && this.ena[2]==12f)) {
					this.ena[1]=2f;
					this.ena[2]=27f;
				}
				break;
			case 2:
				// Fires on the fourth frame of state 2, when the countdown goes from 27 to 24.
				// Kind 56 spawns 24 units toward the player and 2 up, with this enemy's GameObject
				// first in the object array.
				if(this.ena[2]==24f) {
					soundM.sePlay(35,0.375f*Title_ButtonCtrl.sevol);
					this.enpEB.EnemyBorn(
						-1
						,56+0
						,this.enx+24f*Mathf.Sign(this.myMC.GetPos().x-this.enx)
						,this.eny+2f
						,new GameObject[2] {this.gameObject,null}
						,new float[1] {0f}
					);
				} else if(this.ena[2]==12f) {
					this.ena[1]=3f;
					this.ena[2]=21f;
				}
				break;
			case 3:
				// Recovery lasts 9 frames, counting down from 21 to 12, before the level-dependent
				// wait.
				if(this.ena[2]==12f) {
					this.ena[1]=0f;
					switch(Game_WarpJudge.level) {
					case 0:
					case 1:
						this.ena[2]=45f;
						break;
					case 2:
					case 3:
						this.ena[2]=30f;
						break;
					}
				}
				break;
			}
			// Gravity adds 0.25 per frame, with fall speed capped at 4.5. OffsetLift gets true
			// only when encvy was exactly 0 before this step.
			this.encvy-=0.25f;
			if(this.encvy<-4.5f) {
				this.encvy=-4.5f;
			}
			OffsetLift(this.encvy==-0.25f);
			// envx and envy were cleared at the top, so they hold only this frame's motion.
			// SpHitBG resolves that motion, and its results replace position, speeds, enlift and
			// enbv.
			this.envx+=this.encvx;
			this.envy+=this.encvy;
			SHB.SpHitBG(this.enn,this.enx,this.eny,this.envx,this.envy,this.encvx,this.encvy,enlift,enbv,this.px,this.py,this.w,this.h,this.bghx,this.bghy);
			this.enx=SHB.ret_x;this.eny=SHB.ret_y;
			this.encvx=SHB.ret_cvx;this.encvy=SHB.ret_cvy;
			this.enlift=SHB.ret_lift;this.enbv=SHB.ret_bv;
		} else {//攻撃を受けて死亡
			// Once endie is set, the kind's own logic is skipped and DeadZako takes over the
			// frame.
			DeadZako();
		}
	}

	/// <summary>
	/// Walks toward the player, showing a walk cycle while encvy is 0 and rise or fall cells
	/// otherwise.
	/// </summary>
	void Okotowari() {
		//体力を決める
		if(this.ent==0) {
			switch(Game_WarpJudge.level) {
			case 0://のーまる
				this.enlife=6;
				break;
			case 1://はーど
				this.enlife=48;
				break;
			case 2://えくすとら
			case 3:
				this.enlife=56;
				break;
			}
			// Starts already moving at 0.25 toward the player.
			this.encvx=0.25f*Mathf.Sign(this.myMC.GetPos().x-this.enx);this.encvy=0f;
		}
		this.envx=0f;this.envy=0f;
		//向きと移動を変える
		if(!this.endie) {
			// encvy of 0 counts as standing. anit[1] counts 0 to 11 for the walk cycle, and
			// anit[2]=-1 readies the airborne cells.
			if(this.encvy==0f) {
				if(this.anit[0]==-1) {
					if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f&&this.anit[0]<7) {
						this.anit[0]=7;
					} else {
						this.anit[0]=0;
					}
				} else if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f&&this.anit[0]<7) {
					this.anit[0]=Mathf.Min(this.anit[0]+1,7);
				} else if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f&&this.anit[0]>0) {
					this.anit[0]=Mathf.Max(this.anit[0]-1,0);
				}
				this.anit[1]=(this.anit[1]+1)%12;
				this.anit[2]=-1;
				if(1<=this.anit[0]&&this.anit[0]<4) {
					this.anic=0;
					if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f) {
						this.anic+=100;
					}
				} else if(4<=this.anit[0]&&this.anit[0]<7) {
					this.anic=0;
					if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f) {
						this.anic+=100;
					}
				} else {
					// The walk cycle shows cells 1 to 4, three frames each.
					this.anic=this.anit[1]/3+1;
				}
			} else {
				// In the air there are no turn frames: facing snaps to the player's side, and
				// anit[1]=-1 restarts the walk cycle at 0 on landing.
				if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f) {
					this.anit[0]=7;
				} else {
					this.anit[0]=0;
				}
				this.anit[1]=-1;
				// Rising shows cell 6 once anit[2] is 3 or less, and anit[2] is held at 3. Falling
				// after a rise shows cell 5 for three frames as anit[2] counts 3, 2, 1, then cell
				// 7. Dropping from walking goes straight to 7, because anit[2] is -1.
				if(this.encvy>=0) {
					if(this.anit[2]>3) {
						this.anic=5;
					} else {
						this.anic=6;
					}
					this.anit[2]=Mathf.Max(this.anit[2]-1,3);
				} else {
					if(this.anit[2]>0) {
						this.anic=5;
					} else {
						this.anic=7;
					}
					this.anit[2]=Mathf.Max(this.anit[2]-1,0);
				}
			}
			//描画の変更
			this.enSR.sprite=this.Chr[this.anic%100];
			this.enSR.flipX=this.anic/100%2==1;
			this.enSR.flipY=this.anic/200%2==1;
			this.enSR.flipX=this.enSR.flipX^Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f;
		}
		//速度の変更
		if(!this.endie) {
			// Horizontal speed changes only on the ground. Normal and hard add 0.0625 toward the
			// player up to 4.5, and extra and above add 0.125 up to 5. Reversing from +4.5 to -4.5
			// therefore takes 144 frames on normal.
			if(this.encvy==0f) {
				switch(Game_WarpJudge.level) {
				case 0://のーまる
				case 1://はーど
					this.encvx=Mathf.Min(Mathf.Max(-4.5f,this.encvx+Mathf.Sign(this.myMC.GetPos().x-this.enx)*0.0625f),4.5f);
					break;
				case 2://えくすとら
				case 3:
					this.encvx=Mathf.Min(Mathf.Max(-5f,this.encvx+Mathf.Sign(this.myMC.GetPos().x-this.enx)*0.125f),5f);
					break;
				}
			}
			this.encvy-=0.25f;
			if(this.encvy<-4.5f) {
				this.encvy=-4.5f;
			}
			OffsetLift(this.encvy==-0.25f);
			this.envx+=this.encvx;
			this.envy+=this.encvy;
			SHB.SpHitBG(this.enn,this.enx,this.eny,this.envx,this.envy,this.encvx,this.encvy,enlift,enbv,this.px,this.py,this.w,this.h,this.bghx,this.bghy);
			this.enx=SHB.ret_x;this.eny=SHB.ret_y;
			this.encvx=SHB.ret_cvx;this.encvy=SHB.ret_cvy;
			this.enlift=SHB.ret_lift;this.enbv=SHB.ret_bv;
		} else {//攻撃を受けて死亡
			DeadZako();
		}
	}

	/// <summary>
	/// Cycles four 120-frame states: states 0 and 2 fire shots of kind 57, and states 1 and 3 each
	/// toggle eng twice, so eng ends each of those states with the value it had on entry.
	/// </summary>
	void Yaranaio() {
		//体力を決める
		if(this.ent==0) {
			switch(Game_WarpJudge.level) {
			case 0://のーまる
				this.enlife=6;
				break;
			case 1://はーど
				this.enlife=40;
				break;
			case 2://えくすとら
			case 3:
				this.enlife=48;
				break;
			}
			this.encvx=0f;this.encvy=0f;
			this.ena[1]=0f;
			this.ena[2]=120f;
		}
		this.envx=0f;this.envy=0f;
		//向きと移動を変える
		if(!this.endie) {
			// State 2 resets anit[0] to -1 every frame, so it faces the player without turn
			// frames; state 0 turns normally.
			switch((int)this.ena[1]) {
			case 0:
			case 2:
				if(this.ena[1]==2f) {
					this.anit[0]=-1;
				}
				if(this.anit[0]==-1) {
					if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f&&this.anit[0]<7) {
						this.anit[0]=7;
					} else {
						this.anit[0]=0;
					}
				} else if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f&&this.anit[0]<7) {
					this.anit[0]=Mathf.Min(this.anit[0]+1,7);
				} else if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f&&this.anit[0]>0) {
					this.anit[0]=Mathf.Max(this.anit[0]-1,0);
				}
				if(1<=this.anit[0]&&this.anit[0]<4) {
					this.anic=0;
					if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f) {
						this.anic+=100;
					}
				} else if(4<=this.anit[0]&&this.anit[0]<7) {
					this.anic=0;
					if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f) {
						this.anic+=100;
					}
				} else {
					// Each shot sets anit[1] to 6. The next three frames show cell 4 (8 in state
					// 2), the following three show 5 (9), and then 3 (7) until the next shot.
					if(this.ena[1]==0f) {
						if(this.anit[1]>3) {
							this.anic=4;
						} else if(this.anit[1]>0) {
							this.anic=5;
						} else {
							this.anic=3;
						}
					} else {
						if(this.anit[1]>3) {
							this.anic=8;
						} else if(this.anit[1]>0) {
							this.anic=9;
						} else {
							this.anic=7;
						}
					}
					this.anit[1]=Mathf.Max(this.anit[1]-1,0);
				}
				break;
			case 1:
			case 3:
				if(this.anit[0]==-1) {
					if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f&&this.anit[0]<7) {
						this.anit[0]=7;
					} else {
						this.anit[0]=0;
					}
				} else if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f&&this.anit[0]<7) {
					this.anit[0]=Mathf.Min(this.anit[0]+1,7);
				} else if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f&&this.anit[0]>0) {
					this.anit[0]=Mathf.Max(this.anit[0]-1,0);
				}
				// anit[1]=-1 makes the next firing state open on its resting cell, and Max(-2,0)
				// then brings it to 0.
				this.anit[1]=-1;
				if(1<=this.anit[0]&&this.anit[0]<4) {
					this.anic=0;
					if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f) {
						this.anic+=100;
					}
				} else if(4<=this.anit[0]&&this.anit[0]<7) {
					this.anic=0;
					if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f) {
						this.anic+=100;
					}
				} else if((this.ena[1]==1f&&this.ena[2]>117f) || (this.ena[1]==3f&&this.ena[2]<=3f)) {
					this.anic=2;
				} else if((this.ena[1]==3f&&this.ena[2]>117f) || (this.ena[1]==1f&&this.ena[2]<=3f)) {
					this.anic=6;
				} else {
					this.anic=1;
				}
				break;
			}
			//描画の変更
			this.enSR.sprite=this.Chr[this.anic%100];
			this.enSR.flipX=this.anic/100%2==1;
			this.enSR.flipY=this.anic/200%2==1;
			this.enSR.flipX=this.enSR.flipX^Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f;
		}
		//速度の変更
		if(!this.endie) {
			this.ena[2]-=1f;//timer
			switch((int)this.ena[1]) {
			case 0:
				// Shots come at 100, 70 and 40. On level 2 and up, state 0 adds two more, 6 and 12
				// frames after each, for nine shots in all.
				if(this.ena[2]==40f ||
				this.ena[2]==70f ||
				this.ena[2]==100f ||
				(Game_WarpJudge.level>=2 &&
				(this.ena[2]==28f ||
				this.ena[2]==34f ||
				this.ena[2]==58f ||
				this.ena[2]==64f ||
				this.ena[2]==88f ||
				this.ena[2]==94f)) ) {
					this.anit[1]=6;
					soundM.sePlay(36,0.375f*Title_ButtonCtrl.sevol);
					// Inside case 0 this test is always true, so state 0 shoots from 8 units
					// higher than state 2. The second data value is 0 with the player to the right
					// and 24 with the player to the left. The third is 4.25 on normal and hard and
					// 5.25 on extra and above, because level/2 is integer division.
					if(this.ena[1]==0f) {
						enpEB.EnemyBorn(
						-1
						,56+1
						,this.enx+14f*Mathf.Sign(this.myMC.GetPos().x-this.enx)
						,this.eny+8f
						,new GameObject[2] {null,null}
						,new float[3] {0f,(-Mathf.Sign(this.myMC.GetPos().x-this.enx)+1f)*12f,Mathf.Floor(Game_WarpJudge.level/2)*1f+4.25f}
						);
					} else {
						enpEB.EnemyBorn(
						-1
						,56+1
						,this.enx+14f*Mathf.Sign(this.myMC.GetPos().x-this.enx)
						,this.eny+0
						,new GameObject[2] {null,null}
						,new float[3] {0f,(-Mathf.Sign(this.myMC.GetPos().x-this.enx)+1f)*12f,Mathf.Floor(Game_WarpJudge.level/2)*1f+4.25f}
						);
					}
				}
				if(this.ena[2]==0f) {
					// The state goes 0 to 1, 1 to 2, 2 to 3 and 3 back to 0, each time with a
					// fresh 120-frame countdown.
					this.ena[1]=(this.ena[1]+1f)%4f;
					this.ena[2]=120f;
				}
				break;
			case 2:
				if(this.ena[2]==40f ||
				this.ena[2]==70f ||
				this.ena[2]==100f) {
					this.anit[1]=6;
					soundM.sePlay(36,0.375f*Title_ButtonCtrl.sevol);
					if(this.ena[1]==0f) {
						enpEB.EnemyBorn(
						-1
						,56+1
						,this.enx+14f*Mathf.Sign(this.myMC.GetPos().x-this.enx)
						,this.eny+8f
						,new GameObject[2] {null,null}
						,new float[3] {0f,(-Mathf.Sign(this.myMC.GetPos().x-this.enx)+1f)*12f,Mathf.Floor(Game_WarpJudge.level/2)*1f+4.25f}
						);
					} else {
						enpEB.EnemyBorn(
						-1
						,56+1
						,this.enx+14f*Mathf.Sign(this.myMC.GetPos().x-this.enx)
						,this.eny+0
						,new GameObject[2] {null,null}
						,new float[3] {0f,(-Mathf.Sign(this.myMC.GetPos().x-this.enx)+1f)*12f,Mathf.Floor(Game_WarpJudge.level/2)*1f+4.25f}
						);
					}
				}
				if(this.ena[2]==0f) {
					this.ena[1]=(this.ena[1]+1f)%4f;
					this.ena[2]=120f;
				}
				break;
			case 1:
			case 3:
				if(this.ena[2]==117f ||
				this.ena[2]==3f) {
					// eng flips three frames into the state and again three frames before its end.
					this.eng=!this.eng;
				}
				if(this.ena[2]==0f) {
					this.ena[1]=(this.ena[1]+1f)%4f;
					this.ena[2]=120f;
				}
				break;
			}
			this.encvy-=0.25f;
			if(this.encvy<-4.5f) {
				this.encvy=-4.5f;
			}
			OffsetLift(this.encvy==-0.25f);
			this.envx+=this.encvx;
			this.envy+=this.encvy;
			SHB.SpHitBG(this.enn,this.enx,this.eny,this.envx,this.envy,this.encvx,this.encvy,enlift,enbv,this.px,this.py,this.w,this.h,this.bghx,this.bghy);
			this.enx=SHB.ret_x;this.eny=SHB.ret_y;
			this.encvx=SHB.ret_cvx;this.encvy=SHB.ret_cvy;
			this.enlift=SHB.ret_lift;this.enbv=SHB.ret_bv;
		} else {//攻撃を受けて死亡
			DeadZako();
		}
	}

	/// <summary>
	/// Alternates between an attack in state 0, which fires one shot of kind 57 at countdown 6, and
	/// a pause in state 1 whose length depends on level.
	/// </summary>
	void Ragi() {
		//体力を決める
		if(this.ent==0) {
			switch(Game_WarpJudge.level) {
			case 0://のーまる
				this.enlife=6;
				break;
			case 1://はーど
				this.enlife=40;
				break;
			case 2://えくすとら
			case 3:
				this.enlife=48;
				break;
			}
			this.encvx=0f;this.encvy=0f;
			this.ena[1]=0f;
			// The first attack counts down from 70 and later attacks from 58, so the opening
			// attack holds its first cell pair 12 frames longer.
			this.ena[2]=70f;
		}
		this.envx=0f;this.envy=0f;
		//向きと移動を変える
		if(!this.endie) {
			switch((int)this.ena[1]) {
			case 0://前座の攻撃モーション(図鑑では使われない)
				// Facing is not tracked during the attack, so state 1 starts by snapping to the
				// player's side.
				this.anit[0]=-1;
				if(this.ena[2]>44f) {
					// (ena[2]-17)%4 swaps the cell pair every two frames: 70 gives 53%4=1 and cell
					// 3, while 68 gives 51%4=3 and cell 2. From 16 down, cells 8 to 12 show two
					// frames each and cell 13 shows for the rest.
					if((this.ena[2]-17f)%4f>=2f) {
						this.anic=2;
					} else {
						this.anic=3;
					}
				} else if(this.ena[2]>30f) {
					if((this.ena[2]-17f)%4f>=2f) {
						this.anic=4;
					} else {
						this.anic=5;
					}
				} else if(this.ena[2]>16f) {
					if((this.ena[2]-17f)%4f>=2f) {
						this.anic=6;
					} else {
						this.anic=7;
					}
				} else if(this.ena[2]>14f) {
					this.anic=8;
				} else if(this.ena[2]>12f) {
					this.anic=9;
				} else if(this.ena[2]>10f) {
					this.anic=10;
				} else if(this.ena[2]>8f) {
					this.anic=11;
				} else if(this.ena[2]>6f) {
					this.anic=12;
				} else {
					this.anic=13;
				}
				break;
			case 1:
				if(this.anit[0]==-1) {
					if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f&&this.anit[0]<7) {
						this.anit[0]=7;
					} else {
						this.anit[0]=0;
					}
				} else if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f&&this.anit[0]<7) {
					this.anit[0]=Mathf.Min(this.anit[0]+1,7);
				} else if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f&&this.anit[0]>0) {
					this.anit[0]=Mathf.Max(this.anit[0]-1,0);
				}
				if(1<=this.anit[0]&&this.anit[0]<4) {
					this.anic=0;
					if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f) {
						this.anic+=100;
					}
				} else if(4<=this.anit[0]&&this.anit[0]<7) {
					this.anic=0;
					if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f) {
						this.anic+=100;
					}
				} else {
					this.anic=1;
				}
				break;
			}
			//描画の変更
			this.enSR.sprite=this.Chr[this.anic%100];
			this.enSR.flipX=this.anic/100%2==1;
			this.enSR.flipY=this.anic/200%2==1;
			this.enSR.flipX=this.enSR.flipX^Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f;
		}
		//速度の変更
		if(!this.endie) {
			this.ena[2]-=1f;//timer
			switch((int)this.ena[1]) {
			case 0:
				// The shot starts 10 units toward the player and 4 up; its first data value is 1,
				// where Yaranaio passes 0.
				if(this.ena[2]==6f) {	//敵弾発射
					soundM.sePlay(37,0.375f*Title_ButtonCtrl.sevol);
					enpEB.EnemyBorn(
						-1
						,56+1
						,this.enx+10f*Mathf.Sign(this.myMC.GetPos().x-this.enx)
						,this.eny+4f
						,new GameObject[2] {null,null}
						,new float[3] {1f,(-Mathf.Sign(this.myMC.GetPos().x-this.enx)+1f)*12f,Mathf.Floor(Game_WarpJudge.level/2)*1f+4.25f}
					);
				} else if(this.ena[2]==0f) {
					this.ena[1]=1f;
					// The pause before the next attack is 80 frames on normal and hard and 20 on
					// extra and above.
					switch(Game_WarpJudge.level) {
					case 0://前座の攻撃までの時間
					case 1:
						this.ena[2]=80f;
						break;
					case 2:
					case 3:
						this.ena[2]=20f;
						break;
					}
				}
				break;
			case 1:
				if(this.ena[2]==0f) {
					this.ena[1]=0f;
					this.ena[2]=58f;
				}
				break;
			}
			this.encvy-=0.25f;
			if(this.encvy<-4.5f) {
				this.encvy=-4.5f;
			}
			OffsetLift(this.encvy==-0.25f);
			this.envx+=this.encvx;
			this.envy+=this.encvy;
			SHB.SpHitBG(this.enn,this.enx,this.eny,this.envx,this.envy,this.encvx,this.encvy,enlift,enbv,this.px,this.py,this.w,this.h,this.bghx,this.bghy);
			this.enx=SHB.ret_x;this.eny=SHB.ret_y;
			this.encvx=SHB.ret_cvx;this.encvy=SHB.ret_cvy;
			this.enlift=SHB.ret_lift;this.enbv=SHB.ret_bv;
		} else {//攻撃を受けて死亡
			DeadZako();
		}
	}

	/// <summary>
	/// Flies straight at the player without gravity, cycling eight cells and never mirroring by
	/// side.
	/// </summary>
	void Boon() {	//全体攻撃用敵Ver
		float a=0.0f;
		//体力を決める
		if(this.ent==0) {
			switch(Game_WarpJudge.level) {
			case 0://のーまる
				this.enlife=6;
				break;
			case 1://はーど
				this.enlife=16;
				break;
			case 2://えくすとら
			case 3:
				this.enlife=24;
				break;
			}
			// On stage 7 area 5, an enemy placed in tile column 127 (x from 2032 up to 2048, at 16
			// units per column) is moved 480 units, or 30 columns, to the left.
			if(Game_WarpJudge.stage==7&&Game_WarpJudge.area==5&&Mathf.FloorToInt(enx/16f)==127) {
				enx-=480f;
			}
			this.encvx=0f;this.encvy=0f;
		}
		this.envx=0f;this.envy=0f;
		//向きと移動を変える
		if(!this.endie) {
			// anit[0] counts 0 to 15, and halving it shows cells 0 to 7 for two frames each, so no
			// mirroring occurs.
			this.anit[0]=(this.anit[0]+1)%16;
			this.anic=this.anit[0]/2;
			//描画の変更
			this.enSR.sprite=this.Chr[this.anic%100];
			this.enSR.flipX=this.anic/100%2==1;
			this.enSR.flipY=this.anic/200%2==1;
		}
		//速度の変更
		if(!this.endie) {
			// a is the angle to the player, and each axis moves at speed times the cosine or sine
			// of a. Neither axis moves past the remaining distance, so the enemy stops on the
			// player instead of overshooting. For example, 0.5 right of the player at speed 1.25,
			// encvx is Max(-0.5,-1.25), which is -0.5.
			a=Mathf.Atan2(this.myMC.GetPos().y-this.eny,this.myMC.GetPos().x-this.enx);
			switch(Game_WarpJudge.level) {
			case 0://のーまる
			case 1://はーど
				if(Mathf.Sign(Mathf.Cos(a)*1.25f)==1f) {
					this.encvx=Mathf.Min(this.myMC.GetPos().x-this.enx,Mathf.Cos(a)*1.25f);
				} else {
					this.encvx=Mathf.Max(this.myMC.GetPos().x-this.enx,Mathf.Cos(a)*1.25f);
				}
				if(Mathf.Sign(Mathf.Sin(a)*1.25f)==1f) {
					this.encvy=Mathf.Min(this.myMC.GetPos().y-this.eny,Mathf.Sin(a)*1.25f);
				} else {
					this.encvy=Mathf.Max(this.myMC.GetPos().y-this.eny,Mathf.Sin(a)*1.25f);
				}
				break;
			case 2://えくすとら
			case 3:
				if(Mathf.Sign(Mathf.Cos(a)*1.5f)==1f) {
					this.encvx=Mathf.Min(this.myMC.GetPos().x-this.enx,Mathf.Cos(a)*1.5f);
				} else {
					this.encvx=Mathf.Max(this.myMC.GetPos().x-this.enx,Mathf.Cos(a)*1.5f);
				}
				if(Mathf.Sign(Mathf.Sin(a)*1.5f)==1f) {
					this.encvy=Mathf.Min(this.myMC.GetPos().y-this.eny,Mathf.Sin(a)*1.5f);
				} else {
					this.encvy=Mathf.Max(this.myMC.GetPos().y-this.eny,Mathf.Sin(a)*1.5f);
				}
				break;
			}
			this.envx+=this.encvx;
			this.envy+=this.encvy;
			SHB.SpHitBG(this.enn,this.enx,this.eny,this.envx,this.envy,this.encvx,this.encvy,enlift,enbv,this.px,this.py,this.w,this.h,this.bghx,this.bghy);
			this.enx=SHB.ret_x;this.eny=SHB.ret_y;
			this.encvx=SHB.ret_cvx;this.encvy=SHB.ret_cvy;
			this.enlift=SHB.ret_lift;this.enbv=SHB.ret_bv;
		} else {//攻撃を受けて死亡
			DeadZako();
		}
	}

	/// <summary>
	/// In state 0 it drifts vertically with a spinning cell cycle. In state 1 it counts down
	/// through two sounds and then a homing charge, returning to state 0 when the countdown reaches
	/// 0.
	/// </summary>
	void SaitamaR() {	//A3-2のボス
		//体力を決める
		if(this.ent==0) {
			switch(Game_WarpJudge.level) {
			case 0://のーまる
				this.enlife=11;
				break;
			case 1://はーど
				this.enlife=18;
				break;
			case 2://えくすとら
			case 3:
				this.enlife=24;
				break;
			}
			// Starts with no horizontal speed and a vertical speed toward the player of 1.5 on
			// normal and hard, or 2.25 on extra and above.
			this.encvx=0f;
			switch(Game_WarpJudge.level) {
			case 0://のーまる
			case 1://はーど
				this.encvy=Mathf.Sign(this.myMC.GetPos().y-this.eny)*1.5f;
				break;
			case 2:
			case 3:
				this.encvy=Mathf.Sign(this.myMC.GetPos().y-this.eny)*2.25f;
				break;
			}
			this.ena[1]=0f;
			this.ena[2]=0f;
		}
		this.envx=0f;this.envy=0f;
		//向きと移動を変える
		if(!this.endie) {
			switch((int)this.ena[1]) {
			case 0://前座の攻撃モーション(図鑑では使われない)
				this.anit[0]=-1;
				// anit[1] runs forward through 0 to 23 with the player to the right and backward
				// with the player to the left. From -1 it restarts at 0 going right, or at 2 going
				// left via 3.
				if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f) {
					this.anit[1]=(this.anit[1]+1)%24;
				} else {
					if(this.anit[1]==-1) {
						this.anit[1]=3;
					}
					this.anit[1]=(this.anit[1]+23)%24;
				}
				this.anit[2]=-1;
				// The first half shows cells 0 to 3 and the second half shows cells 4 down to 1
				// mirrored, three frames each; for example, anit[1]=12 gives 11/3+101, which is
				// 104.
				if(this.anit[1]<12) {
					this.anic=this.anit[1]/3;
				} else {
					this.anic=(23-this.anit[1])/3+101;
				}
				break;
			case 1:
				if(this.anit[0]==-1) {
					if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f&&this.anit[0]<7) {
						this.anit[0]=7;
					} else {
						this.anit[0]=0;
					}
				} else if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f&&this.anit[0]<7) {
					this.anit[0]=Mathf.Min(this.anit[0]+1,7);
				} else if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f&&this.anit[0]>0) {
					this.anit[0]=Mathf.Max(this.anit[0]-1,0);
				}
				this.anit[1]=-1;
				// anit[2] counts 0 to 5, so cells 6 and 7 alternate every three frames; turning
				// uses cell 5 with the same +100 rule as the other kinds.
				this.anit[2]=(this.anit[2]+1)%6;
				if(1<=this.anit[0]&&this.anit[0]<4) {
					this.anic=5;
					if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==1f) {
						this.anic+=100;
					}
				} else if(4<=this.anit[0]&&this.anit[0]<7) {
					this.anic=5;
					if(Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f) {
						this.anic+=100;
					}
				} else {
					this.anic=this.anit[2]/3+6;
				}
				break;
			}
			//描画の変更
			this.enSR.sprite=this.Chr[this.anic%100];
			this.enSR.flipX=this.anic/100%2==1;
			this.enSR.flipY=this.anic/200%2==1;
			// Only state 1 mirrors by the player's side; state 0 relies on the mirrored cells of
			// its own cycle.
			if(this.ena[1]==1f) {
				this.enSR.flipX=this.enSR.flipX^Mathf.Sign(this.myMC.GetPos().x-this.enx)==-1f;
			}
		}
		//速度の変更
		if(!this.endie) {
			switch((int)this.ena[1]) {
			case 0://前座の攻撃モーション(図鑑では使われない)
				switch(Game_WarpJudge.level) {
				case 0://のーまる
				case 1://はーど
					// Every 60 frames of ent (30 on extra and above), the vertical speed is
					// re-aimed at the player; ent>0 skips the setup frame, which has already
					// aimed.
					if(this.ent>0&&this.ent%60==0) {
						this.encvy=Mathf.Sign(this.myMC.GetPos().y-this.eny)*1.5f;
					}
					break;
				case 2:
				case 3:
					if(this.ent>0&&this.ent%30==0) {
						this.encvy=Mathf.Sign(this.myMC.GetPos().y-this.eny)*2.25f;
					}
					break;
				}
				break;
			case 1:
				this.ena[2]-=1f;//timer
				// The countdown is decremented before these tests. Sound 38 plays at 239, and
				// again at 209 on extra and above; sound 39 plays at 180. From 180 down to 1 the
				// speed steers toward the player.
				if(this.ena[2]==239f ||
				(Game_WarpJudge.level>=2 && this.ena[2]==209f)) {
					soundM.sePlay(38,0.375f*Title_ButtonCtrl.sevol);
				}
				if(this.ena[2]==180f) {
					soundM.sePlay(39,0.375f*Title_ButtonCtrl.sevol);
				}
				if(this.ena[2]<=180f && this.ena[2]>0f) {
					switch(Game_WarpJudge.level) {
					case 0://のーまる
					case 1://はーど
						// Normal and hard add 0.1875 per frame, clamped to 6 horizontally and 1
						// vertically; extra and above add 0.3125, clamped to 7.75 and 1.25.
						this.encvx=Mathf.Min(Mathf.Max(-6f,this.encvx+Mathf.Sign(this.myMC.GetPos().x-this.enx)*0.1875f),6f);
						this.encvy=Mathf.Min(Mathf.Max(-1f,this.encvy+Mathf.Sign(this.myMC.GetPos().y-this.eny)*0.1875f),1f);
						break;
					case 2://えくすとら
					case 3:
						this.encvx=Mathf.Min(Mathf.Max(-7.75f,this.encvx+Mathf.Sign(this.myMC.GetPos().x-this.enx)*0.3125f),7.75f);
						this.encvy=Mathf.Min(Mathf.Max(-1.25f,this.encvy+Mathf.Sign(this.myMC.GetPos().y-this.eny)*0.3125f),1.25f);
						break;
					}
				} else if(this.ena[2]==0f) {
					// At 0 the charge ends: it returns to state 0, stops horizontally, re-aims
					// vertically, clears eng, and sets the hit box to offset (0,-2) and size 16 by
					// 28, both in the fields and on enBC.
					this.ena[1]=0f;
					this.ena[2]=0f;
					this.encvx=0f;
					switch(Game_WarpJudge.level) {
					case 0://のーまる
					case 1://はーど
						this.encvy=Mathf.Sign(this.myMC.GetPos().y-this.eny)*1.5f;
						break;
					case 2://えくすとら
					case 3:
						this.encvy=Mathf.Sign(this.myMC.GetPos().y-this.eny)*2.25f;
						break;
					}
					this.eng=false;
					this.px=0f;this.py=-2f;//当たり判定の移動
					this.w=16f;this.h=28f;//当たり判定の拡大縮小
					this.enBC.offset=new Vector2(this.px,this.py);
					this.enBC.size=new Vector2(this.w,this.h);
				}
				break;
			}
			// No gravity is applied, so the frame's motion is just the current speed.
			this.envx+=this.encvx;
			this.envy+=this.encvy;
			//SaitamaRは床を透過するので、計算結果をそのまま使う。
			this.enx+=this.envx;
			this.eny+=this.envy;
		} else {//攻撃を受けて死亡
			DeadZako();
		}
	}
}
