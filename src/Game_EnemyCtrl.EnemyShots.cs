/*
 * Runs the per-frame behaviour of shots, sparks and two helpers that follow a parent object. Each
 * routine sets up life, velocity and sprite when the frame counter ent is 0, then clears the
 * per-frame displacement envx/envy. It then animates and moves the object, and removes it through
 * DestroyEnemy once it dies, expires or hits something. Routines that collide with terrain pass
 * position, velocity and lift state through SHB.SpHitBG and copy every ret_ value back. They read
 * an encvx of 100 as a hit and -100 as a removal. Children and hit effects are spawned through
 * enpEB.EnemyBorn.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour {

	//ストレートショット
	private void En_StraightS(){
		//初期化
		if(ent==0){
			enlife=1;
			// ena[0] is a direction in 48ths of a turn (ena[0]/24·π radians) and ena[1] a speed;
			// ena[0]=12 gives π/2, so encvx is about 0 and encvy equals ena[1], straight up.
			encvx=Mathf.Cos(ena[0]/24f*Mathf.PI)*ena[1];
			encvy=Mathf.Sin(ena[0]/24f*Mathf.PI)*ena[1];
			switch(anit[1]){
			case 2:
				// Variant 2 splits the circle into 16 sectors of 3 steps; the +50 keeps the value
				// non-negative for inputs down to -50. For example ena[0]=0 gives 50/3=16, %16=0 →
				// Chr[0], and ena[0]=12 gives 62/3=20 → case 4 → Chr[4]; later cases mirror the
				// first five sprites.
				switch(((int)ena[0]+50)/3%16){
				case 0:
					enSR.sprite=Chr[0];
					enSR.flipX=false;
					enSR.flipY=false;
					break;
				case 1:
					enSR.sprite=Chr[1];
					enSR.flipX=false;
					enSR.flipY=false;
					break;
				case 2:
					enSR.sprite=Chr[2];
					enSR.flipX=false;
					enSR.flipY=false;
					break;
				case 3:
					enSR.sprite=Chr[3];
					enSR.flipX=false;
					enSR.flipY=false;
					break;
				case 4:
					enSR.sprite=Chr[4];
					enSR.flipX=false;
					enSR.flipY=false;
					break;
				case 5:
					enSR.sprite=Chr[3];
					enSR.flipX=true;
					enSR.flipY=false;
					break;
				case 6:
					enSR.sprite=Chr[2];
					enSR.flipX=true;
					enSR.flipY=false;
					break;
				case 7:
					enSR.sprite=Chr[1];
					enSR.flipX=true;
					enSR.flipY=false;
					break;
				case 8:
					enSR.sprite=Chr[0];
					enSR.flipX=true;
					enSR.flipY=false;
					break;
				case 9:
					enSR.sprite=Chr[1];
					enSR.flipX=true;
					enSR.flipY=true;
					break;
				case 10:
					enSR.sprite=Chr[2];
					enSR.flipX=true;
					enSR.flipY=true;
					break;
				case 11:
					enSR.sprite=Chr[3];
					enSR.flipX=true;
					enSR.flipY=true;
					break;
				case 12:
					enSR.sprite=Chr[4];
					enSR.flipX=false;
					enSR.flipY=true;
					break;
				case 13:
					enSR.sprite=Chr[3];
					enSR.flipX=false;
					enSR.flipY=true;
					break;
				case 14:
					enSR.sprite=Chr[2];
					enSR.flipX=false;
					enSR.flipY=true;
					break;
				case 15:
					enSR.sprite=Chr[1];
					enSR.flipX=false;
					enSR.flipY=true;
					break;
				}
				break;
			case 5:
				// Variant 5 uses 8 sectors of 6 steps over three sprites: ena[0]=12 gives 62/6=10,
				// %8=2 → Chr[2].
				switch(((int)ena[0]+50)/6%8){
				case 0:
					enSR.sprite=Chr[0];
					enSR.flipX=false;
					enSR.flipY=false;
					break;
				case 1:
					enSR.sprite=Chr[1];
					enSR.flipX=false;
					enSR.flipY=false;
					break;
				case 2:
					enSR.sprite=Chr[2];
					enSR.flipX=false;
					enSR.flipY=false;
					break;
				case 3:
					enSR.sprite=Chr[1];
					enSR.flipX=true;
					enSR.flipY=false;
					break;
				case 4:
					enSR.sprite=Chr[0];
					enSR.flipX=true;
					enSR.flipY=false;
					break;
				case 5:
					enSR.sprite=Chr[1];
					enSR.flipX=true;
					enSR.flipY=true;
					break;
				case 6:
					enSR.sprite=Chr[2];
					enSR.flipX=false;
					enSR.flipY=true;
					break;
				case 7:
					enSR.sprite=Chr[1];
					enSR.flipX=false;
					enSR.flipY=true;
					break;
				}
				break;
			case 4:
				enSR.sprite=Chr[1];
				enSR.flipX=false;
				enSR.flipY=false;
				break;
			default:
				enSR.sprite=Chr[0];
				enSR.flipX=false;
				enSR.flipY=false;
				break;
			}
		}
		envx=0f;
		envy=0f;
		//アニメーション
		if(!endie){
			switch(anit[1]){
			case 1:
			case 7:
			case 8:
			case 9:
				// anit[0] runs 0..11 and maps to frames 0,0,0,1,1,1,2,2,2,1,1,1, a ping-pong over
				// three sprites at three ticks each.
				anit[0]=(anit[0]+1)%12;
				if(anit[0]<6){
					anic=anit[0]/3;
				}
				else{
					anic=(11-anit[0])/3+1;
				}
				enSR.sprite=Chr[anic];
				break;
			case 10:
				anit[0]=(anit[0]+1)%16;
				switch(anit[0]/4){
				case 0:
					enSR.flipX=(ena[1]==-1f);
					enSR.flipY=false;
					break;
				case 1:
					enSR.flipX=(ena[1]==-1f);
					enSR.flipY=true;
					break;
				case 2:
					enSR.flipX=(ena[1]!=-1f);
					enSR.flipY=true;
					break;
				case 3:
					enSR.flipX=(ena[1]!=-1f);
					enSR.flipY=false;
					break;
				}
				break;
			case 11:
			case 13:
			case 16:
				anit[0]=(anit[0]+1)%12;
				if(anit[0]<6){
					anic=anit[0]/3;
				}
				else{
					// The second half adds 101, so anic%100 gives frames 2,2,2,1,1,1 while the
					// +100 sets flipX; the result is mirrored again when moving left.
					anic=(11-anit[0])/3+101;
				}
				enSR.sprite=Chr[anic%100];
				enSR.flipX=(anic/100%2==1);
				enSR.flipY=(anic/200%2==1);
				enSR.flipX^=(encvx<0);
				break;
			case 12:
				anit[0]=(anit[0]+1)%16;
				anic=anit[0]%8/2;
				enSR.sprite=Chr[anic];
				enSR.flipX=(anit[0]>=8);
				enSR.flipY=(anit[0]>=8);
				enSR.flipX^=(encvx<0);
				break;
			case 14:
				anit[0]=(anit[0]+1)%6;
				enSR.flipX=(anit[0]>=3);
				break;
			case 15:
				anit[0]=(anit[0]+1)%6;
				anic=anit[0]/3;
				enSR.sprite=Chr[anic];
				break;
			}
		}
		//移動
		if(!endie){
			// Variant 4 moves for ent 0..4 without terrain checks, then switches to the collision
			// path.
			if(anit[1]==4&&ent<5){
				envx+=encvx;
				envy+=encvy;
				enx+=envx;
				eny+=envy;
			}
			else{
				// Once the collision step has left a 100 or -100 marker, the shot stops moving and
				// the checks below remove it on the same frame.
				if(encvx!=100f&&encvx!=-100f){
					envx+=encvx;
					envy+=encvy;
					SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
					enx=SHB.ret_x;
					eny=SHB.ret_y;
					encvx=SHB.ret_cvx;
					encvy=SHB.ret_cvy;
					enlift=SHB.ret_lift;
					enbv=SHB.ret_bv;
				}
				if(encvx==100f){
					//当たり消滅
					switch(anit[1]){
					case 3:
						// cv is the direction to a point 2 below the player's position, rounded to
						// 48ths and wrapped into 0..47; the children take cv-4, cv and cv+4
						// (±30°), (cv+44)%48 being cv-4 wrapped.
						int cv=Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y-2f-eny,myMC.GetPos().x-enx)/Mathf.PI*24);
						if(cv<0){cv+=48;}
						// Stage 2 area 3 uses a fixed 2.5; elsewhere Floor(level/2)·0.75+3 gives 3
						// at levels 0–1 and 3.75 at levels 2–3. Children start 10 units toward the
						// player's side.
						if(Game_WarpJudge.stage==2&&Game_WarpJudge.area==3){
							enpEB.EnemyBorn(-1,57,enx+10f*Mathf.Sign(myMC.GetPos().x-enx),eny,new GameObject[]{null,null},new float[]{4f,(cv+44)%48,2.5f});
							enpEB.EnemyBorn(-1,57,enx+10f*Mathf.Sign(myMC.GetPos().x-enx),eny,new GameObject[]{null,null},new float[]{4f,cv,2.5f});
							enpEB.EnemyBorn(-1,57,enx+10f*Mathf.Sign(myMC.GetPos().x-enx),eny,new GameObject[]{null,null},new float[]{4f,(cv+4)%48,2.5f});
						}
						else{
							enpEB.EnemyBorn(-1,57,enx+10f*Mathf.Sign(myMC.GetPos().x-enx),eny,new GameObject[]{null,null},new float[]{4f,(cv+44)%48,Mathf.Floor(Game_WarpJudge.level/2)*0.75f+3f});
							enpEB.EnemyBorn(-1,57,enx+10f*Mathf.Sign(myMC.GetPos().x-enx),eny,new GameObject[]{null,null},new float[]{4f,cv,Mathf.Floor(Game_WarpJudge.level/2)*0.75f+3f});
							enpEB.EnemyBorn(-1,57,enx+10f*Mathf.Sign(myMC.GetPos().x-enx),eny,new GameObject[]{null,null},new float[]{4f,(cv+4)%48,Mathf.Floor(Game_WarpJudge.level/2)*0.75f+3f});
						}
						break;
					case 7:
						soundM.sePlay(25,0.375f*Title_ButtonCtrl.sevol);
						soundM.sePlay(42,0.375f*Title_ButtonCtrl.sevol);
						int a;
						for(a=0;a<4;a++){
							enpEB.EnemyBorn(-1,59,enx+px,eny+py,new GameObject[]{null,null},new float[]{a});
						}
						break;
					case 10:
						soundM.sePlay(16,0.375f*Title_ButtonCtrl.sevol);
						soundM.sePlay(25,0.375f*Title_ButtonCtrl.sevol);
						// Six children at directions 4,12,…,44, eight steps (60°) apart.
						for(a=0;a<6;a++){
							enpEB.EnemyBorn(-1,57,enx+10f*Mathf.Sign(myMC.GetPos().x-enx),eny,new GameObject[]{null,null},new float[]{2f,a*8+4,2.5f});
						}
						break;
					case 15:
						soundM.sePlay(20,0.375f*Title_ButtonCtrl.sevol);
						soundM.sePlay(25,0.375f*Title_ButtonCtrl.sevol);
						for(a=0;a<8;a++){
							enpEB.EnemyBorn(-1,67,enx+px,eny+py,new GameObject[]{null,null},new float[]{a*6f,3f});
						}
						break;
					default:
						// Other variants leave one type-69 effect at the hitbox centre, position
						// plus collider offset.
						enpEB.EnemyBorn(-1,69,enx+px,eny+py,null,new float[]{0f});
						break;
					}
					DestroyEnemy(false);
				}
				else if(encvx==-100f){
					enpEB.EnemyBorn(-1,69,enx+px,eny+py,null,new float[]{0});
					DestroyEnemy(false);
				}
			}
		}
		else{
			//消滅
			DestroyEnemy(false);
		}
	}

	//落下ショット
	private void En_DropS(){
		//初期化
		if(ent==0){
			enlife=1;
			encvx=ena[0];
			// With a whole-number ena[1], encvy starts at 0.125 plus a multiple of 0.25, so the
			// -0.25 gravity steps skip 0 (ena[1]=2: 0.625, 0.375, 0.125, -0.125); an encvy of 0
			// can only come back from SpHitBG, and the check below treats it as an impact.
			encvy=(ena[1]+0.5f)*0.25f;
			switch(anit[1]){
			default:
				enSR.sprite=Chr[0];
				enSR.flipX=false;
				enSR.flipY=false;
				break;
			}
		}
		envx=0f;
		envy=0f;
		//アニメーション
		if(!endie){
			if(anit[1]==0){
				anit[0]=(anit[0]+1)%12;
				if(anit[0]<6){
					anic=anit[0]/3;
				}
				else{
					anic=(11-anit[0])/3+1;
				}
				enSR.sprite=Chr[anic];
			}
		}
		//移動
		if(!endie){
			if(encvy!=0f&&encvx!=100f&&encvx!=-100f){
				//移動
				encvy-=0.25f;
				if(encvy<-4.5f){encvy=-4.5f;}
				// Variant 1 skips terrain, so it ends only by dying or through Update's off-screen
				// removal.
				if(anit[1]==1){
					//影響なし
					envx+=encvx;
					envy+=encvy;
					enx+=envx;
					eny+=envy;
				}
				else{
					//影響あり
					OffsetLift(encvy==-0.25f);
					envx+=encvx;
					envy+=encvy;
					SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
					enx=SHB.ret_x;
					eny=SHB.ret_y;
					encvx=SHB.ret_cvx;
					encvy=SHB.ret_cvy;
					enlift=SHB.ret_lift;
					enbv=SHB.ret_bv;
				}
			}
			// Variant 0 ends with two sounds and four type-59 children numbered 0..3.
			if(encvy==0f||encvx==100f){
				//当たり消滅
				switch(anit[1]){
				case 0:
					soundM.sePlay(25,0.375f*Title_ButtonCtrl.sevol);
					soundM.sePlay(42,0.375f*Title_ButtonCtrl.sevol);
					for(int a=0;a<4;a++){
						enpEB.EnemyBorn(-1,59,enx+px,eny+py,new GameObject[]{null,null},new float[]{a});
					}
					break;
				default:
					enpEB.EnemyBorn(-1,69,enx+px,eny+py,null,new float[]{0f});
					break;
				}
				DestroyEnemy(false);
			}
			else if(encvx==-100f){
				//消滅
				enpEB.EnemyBorn(-1,69,enx+px,eny+py,null,new float[]{0f});
				DestroyEnemy(false);
			}
		}
		else{
			//消滅
			DestroyEnemy(false);
		}
	}

	//母キラー炎
	private void Mothler_Flame(){
		//初期化
		if(ent==0){
			enlife=1;
			encvx=0f;
			// The flame moves vertically at ena[0]·2 per frame for ent 0..8, stands still from ent
			// 9 (velocity is cleared before moving) and is removed at ent 27.
			encvy=ena[0]*2f;
		}
		envx=0f;
		envy=0f;
		//アニメーション・移動・消滅
		if(!endie){
			if(ent==9){encvx=0f;encvy=0f;}
			if(ent==27){
				DestroyEnemy(false);
			}
			else{
				// Sprites run 0,1,2 over ent 0..8, then 1,2,1 for 9..17, then (26-ent)/3 gives
				// 2,1,0 for 18..26.
				if(ent<9){
					enSR.sprite=Chr[ent/3];
				}
				else if(ent<12){
					enSR.sprite=Chr[1];
				}
				else if(ent<15){
					enSR.sprite=Chr[2];
				}
				else if(ent<18){
					enSR.sprite=Chr[1];
				}
				else{
					enSR.sprite=Chr[(26-ent)/3];
				}
				envx+=encvx;
				envy+=encvy;
				enx+=envx;
				eny+=envy;
			}
		}
		else{
			//消滅
			DestroyEnemy(false);
		}
	}

	//コリンズ衝撃波
	private void Collins_ShockW(){
		//初期化
		if(ent==0){
			enlife=1;
			encvx=ena[0];
			encvy=0f;
			enSR.sprite=Chr[0];
			// The wave keeps ena[0] as horizontal speed, falls under gravity, follows terrain
			// through SpHitBG, and ends on the 100 marker or on death.
			enSR.flipX=encvx<0;
			enSR.flipY=false;
		}
		envx=0f;
		envy=0f;
		//移動
		if(!endie){
			if(encvx!=100f){
				//移動
				encvy-=0.25f;
				if(encvy<-4.5f){encvy=-4.5f;}
				OffsetLift(encvy==-0.25f);
				envx+=encvx;
				envy+=encvy;
				SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
				enx=SHB.ret_x;
				eny=SHB.ret_y;
				encvx=SHB.ret_cvx;
				encvy=SHB.ret_cvy;
				enlift=SHB.ret_lift;
				enbv=SHB.ret_bv;
			}
			if(encvx==100f){
				//消滅
				DestroyEnemy(false);
			}
		}
		else{
			//消滅
			DestroyEnemy(false);
		}
	}

	//チンポッポ火花
	private void Chinpoppo_Spark(){
		//初期化
		if(ent==0){
			enlife=1;
			// Same direction and speed encoding as the straight shot; it moves for 9 frames, stops
			// at ent 9, shows sprites 0,1,2 then (17-ent)/3 = 2,1,0, and is removed at ent 18.
			encvx=Mathf.Cos(ena[0]/24f*Mathf.PI)*ena[1];
			encvy=Mathf.Sin(ena[0]/24f*Mathf.PI)*ena[1];
			enSR.flipX=false;
			enSR.flipY=false;
		}
		envx=0f;
		envy=0f;
		//アニメーション・移動・消滅
		if(!endie){
			if(ent==9){encvx=0f;encvy=0f;}
			if(ent==18){
				DestroyEnemy(false);
			}
			else{
				if(ent<9){
					enSR.sprite=Chr[ent/3];
				}
				else{
					enSR.sprite=Chr[(17-ent)/3];
				}
				envx+=encvx;
				envy+=encvy;
				enx+=envx;
				eny+=envy;
			}
		}
		else{
			//消滅
			DestroyEnemy(false);
		}
	}

	//ボス1バリア
	private void Boss1_Barrier(){
		if(enp[0]==null){
			DestroyEnemy(false);
			return;
		}
		float enpa1=enp[0].GetComponent<Game_EnemyCtrl>().GetAct(1);
		float enpa2=enp[0].GetComponent<Game_EnemyCtrl>().GetAct(2);
		Vector3 enpos=enp[0].GetComponent<Game_EnemyCtrl>().GetPos();
		//初期化
		if(ent==0){
			enlife=1;
			encvx=0f;
			encvy=0f;
			ena[1]=0f;
			// ena[0] picks a start angle of 0° or 180°; ena[1] is the phase, ena[2] the angle in
			// degrees and ena[3] the radius, starting at 24.
			if(ena[0]==0f){ena[2]=0f;}else{ena[2]=180f;}
			ena[3]=24f;
			enSR.flipX=false;
			enSR.flipY=false;
		}
		envx=0f;
		envy=0f;
		//アニメーション
		if(!endie){
			anit[0]=(anit[0]+1)%12;
			if(anit[0]<6){
				anic=anit[0]/3;
			}
			else{
				anic=(11-anit[0])/3+1;
			}
			enSR.sprite=Chr[anic];
		}
		if(!endie){
			Vector2 apos;
			switch((int)ena[1]){
			case 0:
				// In phase 0 the barrier turns 5° a frame; when the parent's GetAct(1) reads 5,
				// the angle snaps down to a multiple of 30 (187 → 180) and phase 1 begins.
				if((int)enpa1==5){
					ena[1]=1f;
					ena[2]=Mathf.Floor(ena[2]/30)*30;
					if(ena[2]<0){
						ena[2]+=360;
					}
					if(ena[2]>=360){
						ena[2]-=360;
					}
				}
				else{
					ena[2]+=5f;
					if(ena[2]<0){
						ena[2]+=360;
					}
					if(ena[2]>=360){
						ena[2]-=360;
					}
				}
				break;
			case 1:
				if((int)enpa1==5){
					// In phase 1, while the parent still reads 5, the radius shrinks 0.25 a frame
					// with enhitt[1] at 0; after that enhitt[1] is 1 and the radius grows 3.5
					// (levels 0–1) or 5.25 (levels 2–3) a frame.
					enhitt[1]=0;
					ena[3]-=0.25f;
				}
				else{
					enhitt[1]=1;
					switch(Game_WarpJudge.level){
					case 0:
					case 1:
						ena[3]+=3.5f;
						break;
					case 2:
					case 3:
						ena[3]+=5.25f;
						break;
					}
				}
				break;
			}
			// The position is set directly on the circle around the parent; encvx/encvy only
			// record the step taken, and terrain is ignored.
			apos=new Vector2(enpos.x+Mathf.Cos(ena[2]*Mathf.Deg2Rad)*ena[3],enpos.y+Mathf.Sin(ena[2]*Mathf.Deg2Rad)*ena[3]);
			encvx=apos.x-enx;
			encvy=apos.y-eny;
			//影響なし
			envx+=encvx;
			envy+=encvy;
			enx=apos.x;
			eny=apos.y;
			// The barrier is removed when the parent dies, or in phase 1 when the parent reads
			// GetAct(1) 0 with GetAct(2) 33 (41 also counts below level 2). endie makes the
			// parent's ena[3] decrement happen once; Update lowers the same counter when the
			// barrier leaves the view.
			if((ena[1]==1f&&enpa1==0&&(enpa2==33||(Game_WarpJudge.level<2&&enpa2==41))||enp[0].GetComponent<Game_EnemyCtrl>().GetDie())){
				//消滅
				if(!endie){
					endie=true;
					enp[0].GetComponent<Game_EnemyCtrl>().ena[3]--;
				}
				enpEB.EnemyBorn(-1,69,enx+px,eny+py,null,new float[]{0});
				DestroyEnemy(false);
			}
		}
		else{
			//消滅
			DestroyEnemy(false);
		}
	}

	//ボス2姉
	private void Boss2_Sister(){
		int acv=0;
		int adv=0;

		if(enp[0]==null){
			//部屋にいない
			DestroyEnemy(false);
			return;
		}
		//初期化
		if(ent==0){
			switch(Game_WarpJudge.level){
			case 0:
				enlife=40;
				break;
			case 1:
				enlife=50;
				break;
			case 2:
			case 3:
				enlife=60;
				break;
			}
			encvx=0f;
			encvy=0f;
			// ena[0] picks the attack pattern 0..5 and sets ena[1], the patrol side she starts on.
			switch((int)ena[0]){
			case 0:
				ena[1]=3f;
				break;
			case 1:
				ena[1]=3f;
				break;
			case 2:
				ena[1]=0f;
				break;
			case 3:
				ena[1]=1f;
				break;
			case 4:
				ena[1]=1f;
				break;
			case 5:
				ena[1]=2f;
				break;
			}
			// ena[2] is the attack countdown; Random.Range(0,85) yields 0..84, so the first attack
			// comes after 120..960 frames.
			ena[2]=(Random.Range(0,85)+12)*10;
		}
		envx=0f;
		envy=0f;
		//アニメーション
		if(!endie){
			//視線取得
			adv=Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y-2f-eny,myMC.GetPos().x-enx)/Mathf.PI*4);
			if(adv<0){adv+=8;}
		}
		if(!endie){
			//視線
			switch(adv){
			case 0:
				anic=3;
				enSR.flipX=false;
				break;
			case 1:
				anic=4;
				enSR.flipX=false;
				break;
			case 2:
				anic=5;
				enSR.flipX=false;
				break;
			case 3:
				anic=4;
				enSR.flipX=true;
				break;
			case 4:
				anic=3;
				enSR.flipX=true;
				break;
			case 5:
				anic=2;
				enSR.flipX=true;
				break;
			case 6:
				anic=1;
				enSR.flipX=false;
				break;
			case 7:
				anic=2;
				enSR.flipX=false;
				break;
			}
			enSR.sprite=Chr[anic];
			enSR.flipY=false;
		}
		else{
			//フレーム
			anic=0;
			enSR.sprite=Chr[anic];
			enSR.flipX=false;
			enSR.flipY=false;
		}
		//攻撃
		if(!endie){
			// At 0 the timer reloads (360..1560 frames at levels 0–1, 120..1320 at 2–3) and the
			// method returns, so on that frame she neither fires nor moves.
			if(ena[2]==0){
				//攻撃開始
				switch(Game_WarpJudge.level){
				case 0:
				case 1:
					ena[2]=(Random.Range(0,121)+36)*10;
					break;
				case 2:
				case 3:
					ena[2]=(Random.Range(0,121)+12)*10;
					break;
				}
				return;
			}
			else{
				//攻撃途中
				if((ena[0]==3f&&ena[2]!=8f)||(ena[0]!=3f&&ena[2]!=2f)||eny>=80){
					ena[2]-=1;
				}
				switch((int)ena[0]){
				case 0:
					if(ena[2]==1){
						soundM.sePlay(41,0.375f*Title_ButtonCtrl.sevol);
						acv=Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y-2f-eny,myMC.GetPos().x-enx)/Mathf.PI*24);
						if(acv<0){acv+=48;}
						enpEB.EnemyBorn(-1,57,enx,eny,new GameObject[]{null,null},new float[]{3f,acv,2.5f});
					}
					break;
				case 1:
					if(ena[2]==1){
						soundM.sePlay(18,0.375f*Title_ButtonCtrl.sevol);
						acv=Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y-2f-eny,myMC.GetPos().x-enx)/Mathf.PI*24);
						if(acv<0){acv+=48;}
						enpEB.EnemyBorn(-1,57,enx,eny,new GameObject[]{null,null},new float[]{7f,acv,2.5f});
					}
					break;
				case 2:
					if(ena[2]==1){
						soundM.sePlay(15,0.375f*Title_ButtonCtrl.sevol);
						acv=Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y-2f-eny,myMC.GetPos().x-enx)/Mathf.PI*24);
						if(acv<0){acv+=48;}
						enpEB.EnemyBorn(-1,64,enx,eny,new GameObject[]{myMC.gameObject,null},new float[]{acv,1.75f});
					}
					break;
				case 3:
					if(ena[2]==7){
						soundM.sePlay(20,0.375f*Title_ButtonCtrl.sevol);
					}
					// Pattern 3 fires at 7, 4 and 1 for a three-shot burst.
					if(ena[2]==1||ena[2]==4||ena[2]==7){
						acv=Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y-2f-eny,myMC.GetPos().x-enx)/Mathf.PI*24);
						if(acv<0){acv+=48;}
						enpEB.EnemyBorn(-1,57,enx,eny,new GameObject[]{null,null},new float[]{8f,acv,2.5f});
					}
					break;
				case 4:
					if(ena[2]==1){
						soundM.sePlay(36,0.375f*Title_ButtonCtrl.sevol);
						acv=Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y-2f-eny,myMC.GetPos().x-enx)/Mathf.PI*24);
						if(acv<0){acv+=48;}
						// Two shots 3 steps either side of the aim; acv+45 is acv-3 plus a full
						// turn.
						enpEB.EnemyBorn(-1,57,enx,eny,new GameObject[]{null,null},new float[]{9f,acv+45,2.5f});
						enpEB.EnemyBorn(-1,57,enx,eny,new GameObject[]{null,null},new float[]{9f,acv+3,2.5f});
					}
					break;
				case 5:
					if(ena[2]==1){
						soundM.sePlay(18,0.375f*Title_ButtonCtrl.sevol);
						// Aims at height 80 in the player's column instead of at the player.
						acv=Mathf.RoundToInt(Mathf.Atan2(80-eny,myMC.GetPos().x-enx)/Mathf.PI*24);
						if(acv<0){acv+=48;}
						enpEB.EnemyBorn(-1,57,enx,eny,new GameObject[]{null,null},new float[]{10f,acv,2.5f});
					}
					break;
				}
			}
			//移動
			if(enp[0].GetComponent<Game_EnemyCtrl>().GetAct(1)==0f){
				switch((int)ena[1]){
				case 0:
					encvx=0f;
					encvy=2f;
					envx+=encvx;
					envy+=encvy;
					enx+=envx;
					eny+=envy;
					if(eny>(Game_StageInit.fldh-2)*16){
						eny=(Game_StageInit.fldh-2)*16;
						ena[1]=(ena[1]+1)%4;
					}
					break;
				case 1:
					encvx=-2f;
					encvy=0f;
					envx+=encvx;
					envy+=encvy;
					enx+=envx;
					eny+=envy;
					if(enx<32){
						enx=32;
						ena[1]=(ena[1]+1)%4;
					}
					break;
				case 2:
					encvx=0f;
					encvy=-2f;
					envx+=encvx;
					envy+=encvy;
					enx+=envx;
					eny+=envy;
					if(eny<16){
						eny=16;
						ena[1]=(ena[1]+1)%4;
					}
					break;
				case 3:
					encvx=2f;
					encvy=0f;
					envx+=encvx;
					envy+=encvy;
					enx+=envx;
					eny+=envy;
					if(enx>(Game_StageInit.fldw-2)*16){
						enx=(Game_StageInit.fldw-2)*16;
						ena[1]=(ena[1]+1)%4;
					}
					break;
				}
			}
			else{
				// Otherwise each side runs the opposite way and (ena[1]+3)%4 steps to the previous
				// side, reversing the loop.
				switch((int)ena[1]){
				case 0:
					encvx=0f;
					encvy=-2f;
					envx+=encvx;
					envy+=encvy;
					enx+=envx;
					eny+=envy;
					if(eny<16){
						eny=16;
						ena[1]=(ena[1]+3)%4;
					}
					break;
				case 1:
					encvx=2f;
					encvy=0f;
					envx+=encvx;
					envy+=encvy;
					enx+=envx;
					eny+=envy;
					if(enx>(Game_StageInit.fldw-2)*16){
						enx=(Game_StageInit.fldw-2)*16;
						ena[1]=(ena[1]+3)%4;
					}
					break;
				case 2:
					encvx=0f;
					encvy=2f;
					envx+=encvx;
					envy+=encvy;
					enx+=envx;
					eny+=envy;
					if(eny>(Game_StageInit.fldh-2)*16){
						eny=(Game_StageInit.fldh-2)*16;
						ena[1]=(ena[1]+3)%4;
					}
					break;
				case 3:
					encvx=-2f;
					encvy=0f;
					envx+=encvx;
					envy+=encvy;
					enx+=envx;
					eny+=envy;
					if(enx<32){
						enx=32;
						ena[1]=(ena[1]+3)%4;
					}
					break;
				}
			}
		}
		else{
			//撃破
			DeadBoss();
		}
	}
}
