/*
 * Per-step update routines for moving attack objects, all working on the shared Game_EnemyCtrl
 * fields. When ent is 0, a setup block fills enlife, the velocity encvx/encvy and the sprite flags
 * from the ena parameters. Each call then rebuilds the step envx/envy from that velocity. Most
 * routines pass the step to SHB.SmashBlock with a hitbox size. The bouncing or sliding ones then
 * let SHB.SpHitBG resolve it against terrain and copy back its ret_ fields, or simply add the step
 * when ret_smashf is set. enp[0] is read as the player (Game_MyCtrl) for attached or homing shots
 * and as another enemy in Gk_Attack2 and En_Hit, and many routines end at fixed ent thresholds
 * through DestroyEnemy(false), often after spawning a follow-up object with enpEB.EnemyBorn.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour
{
	/// <summary>
	/// Straight shot in one of five directions picked by ena[2], all at speed about 5.125 (3.624 on
	/// both axes is 5.125 along the diagonal). It ends when SmashBlock reports a smash or the
	/// terrain check returns a horizontal velocity of 100, leaving an object of type 69 behind.
	/// </summary>
	void Mn_Attack2()
	{
		if(ent==0)
		{
			enlife=16;
			// Cases 0 to 4 sweep from 45 degrees up through level to 45 degrees down in
			// 22.5-degree steps, and the downward cases reuse the upward sprites with flipY.
			switch((int)ena[2])
			{
			case 0:
				encvx=3.624f;encvy=3.624f;
				enSR.sprite=Chr[2];enSR.flipY=false;break;
			case 1:
				encvx=4.735f;encvy=1.961f;
				enSR.sprite=Chr[1];enSR.flipY=false;break;
			case 2:
				encvx=5.125f;encvy=0;
				enSR.sprite=Chr[0];enSR.flipY=false;break;
			case 3:
				encvx=4.735f;encvy=-1.961f;
				enSR.sprite=Chr[1];enSR.flipY=true;break;
			case 4:
				encvx=3.624f;encvy=-3.624f;
				enSR.sprite=Chr[2];enSR.flipY=true;break;
			}
			// ena[1] acts as a sign here, so multiplying by it mirrors the shot and flipX follows
			// it when it is -1.
			encvx*=ena[1];
			enSR.flipX=(ena[1]==-1);
		}
		// The displacement is rebuilt from the velocity on each call, so only encvx/encvy carry
		// over between steps.
		envx=0;envy=0;
		envx+=encvx;envy+=encvy;
		SHB.SmashBlock(enn,enx,eny,envx,envy,0,0,8,8);
		// Without a smash, SpHitBG's results replace position, velocity, enlift and enbv; with a
		// smash, the raw step is applied instead.
		if(!SHB.ret_smashf)
		{
			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
			enx=SHB.ret_x;eny=SHB.ret_y;
			encvx=SHB.ret_cvx;encvy=SHB.ret_cvy;
			enlift=SHB.ret_lift;enbv=SHB.ret_bv;
		}
		else
		{
			enx+=envx;eny+=envy;
		}
		if(SHB.ret_smashf||encvx==100)
		{
			enpEB.EnemyBorn(-1,69,enx+px,eny+py,null,new float[1]	{0});
			DestroyEnemy(false);
		}
	}

	/// <summary>
	/// Growing column anchored beside the player. It keeps its offset by adding the player's
	/// movement since the last call, which is held in ena[3]/ena[4], and it is removed once ent
	/// reaches 40.
	/// </summary>
	void Mn_Attack3()
	{
		if(ent==0)
		{
			// Level ena[2] sets both life and maximum height; for example, ena[2]=2 gives enlife
			// 41.
			enlife=(int)ena[2]*7+27;
			encvx=0;encvy=0;
			if(enp[0]!=null)
			{
				ena[3]=enp[0].GetComponent<Game_MyCtrl>().GetPos().x;
				ena[4]=enp[0].GetComponent<Game_MyCtrl>().GetPos().y;
				enx=ena[3]+10*enp[0].GetComponent<Game_MyCtrl>().GetHoko();
				eny=ena[4]+4;
			}
			enSR.flipX=(ena[1]==-1);
			enSR.flipY=false;
		}
		envx=0;envy=0;

		if(!endie)
		{
			// The frame rises as ent/2 up to 5 over ent 0-11, holds at 5 until ent 27, then falls
			// as (39-ent)/2 back to 0 at ent 38-39.
			if(ent<12)
			{
				anic=ent/2;
			}
			else if(ent<28)
			{
				anic=5;
			}
			else if(ent<40)
			{
				anic=(39-ent)/2;
			}
			// The cap is ena[2]*2-1, floored at 0: ena[2]=1 stops at frame 1, while ena[2]=3
			// allows frame 5. Height and collider follow as anic*8+8, from 8 to 48.
			anic=Mathf.Min(anic,Mathf.Max((int)ena[2]*2-1,0));
			enSR.sprite=Chr[anic];
			h=anic*8+8;
			enBC.size=new Vector2(w,h);
		}

		if(enp[0]!=null)
		{
			// Apply the player's displacement since the previous call, then store the new position
			// for the next one.
			envx+=enp[0].GetComponent<Game_MyCtrl>().GetPos().x-ena[3];
			envy+=enp[0].GetComponent<Game_MyCtrl>().GetPos().y-ena[4];
			ena[3]=enp[0].GetComponent<Game_MyCtrl>().GetPos().x;
			ena[4]=enp[0].GetComponent<Game_MyCtrl>().GetPos().y;
			enx+=envx;eny+=envy;
		}
		else
		{
			DestroyEnemy(false);
			return;
		}

		if(ent>=40)
		{
			DestroyEnemy(false);
		}
	}

	/// <summary>
	/// Shot that flies straight at speed 12 for the first six calls (8.5 per axis on diagonals,
	/// about 12), then homes on a point 10 times GetHoko to the side of the player and 4 above, or
	/// 12 lower while squatting. Variant 5 skips the straight phase. Only SmashBlock is consulted,
	/// so terrain does not stop it.
	/// </summary>
	void Gk_Attack0()
	{
		float squat=0,atan=0;
		if(ent==0)
		{
			enlife=8;
			switch((int)ena[2])
			{
			case 0:encvx=12;encvy=0;break;
			case 1:encvx=0;encvy=12;break;
			case 2:encvx=0;encvy=-12;break;
			case 3:encvx=8.5f;encvy=8.5f;break;
			case 4:encvx=8.5f;encvy=-8.5f;break;
			}
			encvx*=ena[1];
			enSR.sprite=Chr[0];
			enSR.flipX=false;
			enSR.flipY=false;
		}
		envx=0;envy=0;

		if((ent>=6)||(ena[2]==5))
		{
			// At ent 6 the collider is reset once to an 8x8 box with zero offset, as homing
			// begins.
			if(ent==6)
			{
				px=0;py=0;w=8;h=8;
				enBC.offset=new Vector2(px,py);
				enBC.size=new Vector2(w,h);
			}
			if(enp[0]!=null)
			{
				if(enp[0].GetComponent<Game_MyCtrl>().GetSquat())
				{
					squat = 1f;
				}
				else
				{
					squat = 0;
				}

				// This is the angle from the shot to the aim point. Each velocity component is
				// bounded by 12 times its cosine or sine, combined with the remaining offset
				// through Min and Max.
				atan = Mathf.Atan2(
					enp[0].GetComponent<Game_MyCtrl>().GetPos().y+4-squat*12-eny,
					enp[0].GetComponent<Game_MyCtrl>().GetPos().x+enp[0].GetComponent<Game_MyCtrl>().GetHoko()*10-enx);

				encvx=Mathf.Min(
					Mathf.Max(
						enp[0].GetComponent<Game_MyCtrl>().GetPos().x+enp[0].GetComponent<Game_MyCtrl>().GetHoko()*10-enx,
						Mathf.Cos(atan)*(-12)),
					Mathf.Cos(atan)*12);
				encvy=Mathf.Min(
					Mathf.Max(
						enp[0].GetComponent<Game_MyCtrl>().GetPos().y+4-squat*12-eny,
						Mathf.Sin(atan)*(-12)),
					Mathf.Sin(atan)*12);
			}
			else
			{
				enpEB.EnemyBorn(-1,69,enx+px,eny+py,null,new float[1]	{0});
				DestroyEnemy(false);
				return;
			}
		}
		envx+=encvx;envy+=encvy;
		SHB.SmashBlock(enn,enx,eny,envx,envy,0,0,8,8);
		enx+=envx;eny+=envy;
	}

	/// <summary>
	/// Link placed each call on the line from the player's aim point to enemy enp[1], at
	/// (ena[1]+1)/4 of the way: 1/4, 1/2 and 3/4 for ena[1] 0, 1 and 2. It has no velocity of its
	/// own and is removed when either end is gone.
	/// </summary>
	void Gk_Attack0C()
	{
		float squat=0;
		if(ent==0)
		{
			enlife=32;
			encvx=0;encvy=0;
			enSR.sprite=Chr[0];
			enSR.flipX=false;
			enSR.flipY=false;
		}
		envx=0;envy=0;

		// While enp[1] is enemy number 44, alternate between sprites 1 and 2 every three calls, as
		// anit[0] cycles 0-5.
		if((enp[1]!=null)&&(enp[1].GetComponent<Game_EnemyCtrl>().GetNum()==44)&&(!endie))
		{
			anit[0]=(anit[0]+1)%(3*2);
			anic=anit[0]/3+1;
			enSR.sprite=Chr[anic];
		}

		if((enp[0]!=null)&&(enp[1]!=null))
		{
			if(enp[0].GetComponent<Game_MyCtrl>().GetSquat())
			{
				squat = 1f;
			}
			else
			{
				squat = 0;
			}

			enx=enp[0].GetComponent<Game_MyCtrl>().GetPos().x
					+enp[0].GetComponent<Game_MyCtrl>().GetHoko()*10
					+(enp[1].GetComponent<Game_EnemyCtrl>().GetPos().x
					-enp[0].GetComponent<Game_MyCtrl>().GetPos().x
					-enp[0].GetComponent<Game_MyCtrl>().GetHoko()*10)/4*(ena[1]+1);
			eny=enp[0].GetComponent<Game_MyCtrl>().GetPos().y
					+4-squat*12
					+(enp[1].GetComponent<Game_EnemyCtrl>().GetPos().y
					-enp[0].GetComponent<Game_MyCtrl>().GetPos().y
					-4+squat*12)/4*(ena[1]+1);
		}
		else
		{
			DestroyEnemy(false);
		}
	}

	/// <summary>
	/// Sweep that lives nine calls. At ent 0 it moves (-24, 11), at ent 1-7 it turns clockwise
	/// through seven 45-degree steps (22 on an axis, 13 per axis on diagonals), and at ent 8 it is
	/// removed. ena[1] mirrors the x part.
	/// </summary>
	void Gk_Attack1()
	{
		if(enp[0]!=null)
		{
			envx=0;envy=0;
			switch(ent)
			{
			case 0:
				enlife=16;
				encvx=-24;encvy=11;
				ena[3]=enp[0].GetComponent<Game_MyCtrl>().GetPos().x;
				ena[4]=enp[0].GetComponent<Game_MyCtrl>().GetPos().y;
				enSR.sprite=Chr[0];
				enSR.flipX=false;
				enSR.flipY=false;
				break;
			case 1:encvx=13;encvy=13;break;
			case 2:encvx=22;encvy=0;break;
			case 3:encvx=13;encvy=-13;break;
			case 4:encvx=0;encvy=-22;break;
			case 5:encvx=-13;encvy=-13;break;
			case 6:encvx=-22;encvy=0;break;
			case 7:encvx=-13;encvy=13;break;
			case 8:DestroyEnemy(false);return;
			}
			encvx*=ena[1];
			// Adding the player's movement since the previous call carries the whole sweep along
			// with the player.
			envx+=encvx+enp[0].GetComponent<Game_MyCtrl>().GetPos().x
					-ena[3];
			envy+=encvy+enp[0].GetComponent<Game_MyCtrl>().GetPos().y
					-ena[4];
			SHB.SmashBlock(enn,enx,eny,envx,envy,0,0,16,16);
			ena[3]=enp[0].GetComponent<Game_MyCtrl>().GetPos().x;
			ena[4]=enp[0].GetComponent<Game_MyCtrl>().GetPos().y;
			enx+=envx;eny+=envy;
		}
		else
		{
			DestroyEnemy(false);
		}
	}

	/// <summary>
	/// Shot that seeks other enemies. While the target from enpEB.SearchTarget exists, it steers
	/// toward it at up to 8 per axis; otherwise it retries every fifth call and keeps its heading
	/// at speed 5.5. Terrain handling and the ending match Mn_Attack2.
	/// </summary>
	void Gk_Attack2()
	{
		float atan=0;
		if(ent==0)
		{
			enlife=20;
			switch((int)ena[2])
			{
			// Each case has a speed of about 5.5; for example, 5.1 and 2.1 give about 5.52.
			case 0:encvx=5.5f;encvy=0;break;
			case 1:encvx=5.1f;encvy=2.1f;break;
			case 2:encvx=5.1f;encvy=-2.1f;break;
			}
			enp[0]=enpEB.SearchTarget((int)ena[2],this.gameObject);
			encvx*=ena[1];
			enSR.sprite=Chr[0];
			enSR.flipX=false;
			enSR.flipY=false;
		}
		envx=0;envy=0;

		if(enp[0]!=null)
		{
			atan = Mathf.Atan2(enp[0].GetComponent<Game_EnemyCtrl>().GetPos().y-eny,enp[0].GetComponent<Game_EnemyCtrl>().GetPos().x-enx);
			// For a positive direction the step is the smaller of the offset and 8 times cos, for
			// a negative one the larger, so a component never carries the shot past the target.
			if(Mathf.Sign(Mathf.Cos(atan)*8)==1)
			{
				encvx=Mathf.Min(enp[0].GetComponent<Game_EnemyCtrl>().GetPos().x-enx,Mathf.Cos(atan)*8);
			}
			else
			{
				encvx=Mathf.Max(enp[0].GetComponent<Game_EnemyCtrl>().GetPos().x-enx,Mathf.Cos(atan)*8);
			}

			if(Mathf.Sign(Mathf.Sin(atan)*8)==1)
			{
				encvy=Mathf.Min(enp[0].GetComponent<Game_EnemyCtrl>().GetPos().y-eny,Mathf.Sin(atan)*8);
			}
			else
			{
				encvy=Mathf.Max(enp[0].GetComponent<Game_EnemyCtrl>().GetPos().y-eny,Mathf.Sin(atan)*8);
			}
		}
		else if(ent%5==0)
		{
			enp[0]=enpEB.SearchTarget(0,this.gameObject);
			if(enp[0]==null)
			{
				// The rescale keeps the direction but brings the speed back to 5.5 after homing at
				// up to 8.
				atan=Mathf.Atan2(encvy,encvx);
				encvx=Mathf.Cos(atan)*5.5f;encvy=Mathf.Sin(atan)*5.5f;
			}
		}

		envx+=encvx;envy+=encvy;
		SHB.SmashBlock(enn,enx,eny,envx,envy,0,0,8,8);
		if(!SHB.ret_smashf)
		{
			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
			enx=SHB.ret_x;eny=SHB.ret_y;
			encvx=SHB.ret_cvx;encvy=SHB.ret_cvy;
			enlift=SHB.ret_lift;enbv=SHB.ret_bv;
		}
		else
		{
			enx+=envx;eny+=envy;
		}
		if(SHB.ret_smashf||encvx==100)
		{
			enpEB.EnemyBorn(-1,69,enx+px,eny+py,null,new float[1]	{0});
			DestroyEnemy(false);
		}
	}

	/// <summary>
	/// Larger form of Gk_Attack0: speed 18 (12.25 per axis on diagonals), homing from ent 10 with a
	/// 16x16 collider, and flipX toggling every three calls. It plays a sound before turning into
	/// object 69 when the player is gone.
	/// </summary>
	void Gk_Attack3()
	{
		float squat=0,atan=0;
		if(ent==0)
		{
			enlife=32;
			switch((int)ena[2])
			{
			case 0:encvx=18;encvy=0;break;
			case 1:encvx=0;encvy=18;break;
			case 2:encvx=0;encvy=-18;break;
			case 3:encvx=12.25f;encvy=12.25f;break;
			case 4:encvx=12.25f;encvy=-12.25f;break;
			}
			encvx*=ena[1];
			enSR.sprite=Chr[0];
			enSR.flipY=false;
		}
		envx=0;envy=0;

		if(!endie)
		{
			anit[0]=(anit[0]+1)%(3*2);
			anic=0;
			enSR.sprite=Chr[anic];
			enSR.flipX=(anit[0]<3);
			enSR.flipY=false;
		}

		if((ent>=10)||(ena[2]==5))
		{
			if(ent==10)
			{
				px=0;py=0;w=16;h=16;
				enBC.offset=new Vector2(px,py);
				enBC.size=new Vector2(w,h);
			}
			if(enp[0]!=null)
			{
				if(enp[0].GetComponent<Game_MyCtrl>().GetSquat())
				{
					squat = 1f;
				}
				else
				{
					squat = 0;
				}

				atan = Mathf.Atan2(
					enp[0].GetComponent<Game_MyCtrl>().GetPos().y+4-squat*12-eny,
					enp[0].GetComponent<Game_MyCtrl>().GetPos().x+enp[0].GetComponent<Game_MyCtrl>().GetHoko()*10-enx);

				encvx=Mathf.Min(
					Mathf.Max(
						enp[0].GetComponent<Game_MyCtrl>().GetPos().x+enp[0].GetComponent<Game_MyCtrl>().GetHoko()*10-enx,
						Mathf.Cos(atan)*(-18)),
					Mathf.Cos(atan)*18);
				encvy=Mathf.Min(
					Mathf.Max(
						enp[0].GetComponent<Game_MyCtrl>().GetPos().y+4-squat*12-eny,
						Mathf.Sin(atan)*(-18)),
					Mathf.Sin(atan)*18);
			}
			else
			{
				soundM.sePlay(20,0.375f*Title_ButtonCtrl.sevol);
				enpEB.EnemyBorn(-1,69,enx+px,eny+py,null,new float[1]	{0});
				DestroyEnemy(false);
				return;
			}
		}
		envx+=encvx;envy+=encvy;
		SHB.SmashBlock(enn,enx,eny,envx,envy,0,0,16,16);
		enx+=envx;eny+=envy;
	}

	/// <summary>
	/// Burst piece that moves 6 per call at ena[1]*30 degrees (ena[1]/6 of pi) during ent 0-5,
	/// stands still from ent 6, and is removed at ent 12. Sprites run 0,0,1,1,2,2, then back
	/// 2,2,1,1,0,0.
	/// </summary>
	void Gk_Attack3S()
	{
		if(ent==0)
		{
			enlife=32;
			encvx=Mathf.Cos(ena[1]/6*Mathf.PI)*6;
			encvy=Mathf.Sin(ena[1]/6*Mathf.PI)*6;
		}
		if(ent==1*6)
		{
			encvx=0;encvy=0;
		}
		envx=0;envy=0;

		if(ent==2*6)
		{
			DestroyEnemy(false);
		}
		else
		{
			if(ent<1*6)
			{
				enSR.sprite=Chr[ent/2];
			}
			else
			{
				enSR.sprite=Chr[(11-ent)/2];
			}
			envx+=encvx;envy+=encvy;
			SHB.SmashBlock(enn,enx,eny,envx,envy,0,0,12,12);
			enx+=envx;eny+=envy;
		}
	}

	/// <summary>
	/// Stationary effect showing sprites 0 to 2 (ent/2 capped at 2) and removed at ent 6. Its life
	/// depends on the enemy number enn, and numbers other than 46, 48 and 49 leave enlife
	/// unchanged.
	/// </summary>
	void Mr_Attack0()
	{
		if(ent==0)
		{
			switch(enn)
			{
			case 46:enlife=10;break;
			case 48:enlife=20;break;
			case 49:
				// For 49, a nonzero ena[1] raises life from 32 to 48, and ena[1] is then cleared.
				if(ena[1]==0)
				{
					enlife=32;
				}
				else
				{
					enlife=48;
				}
				ena[1]=0;
				break;
			}
			encvx=0;encvy=0;
			enSR.flipX=false;
			enSR.flipY=false;
		}
		envx=0;envy=0;

		if(!endie)
		{
			anic=Mathf.Min(ent/2,3-1);
			enSR.sprite=Chr[anic];
		}
		envx+=encvx;envy+=encvy;
		SHB.SmashBlock(enn,enx,eny,envx,envy,0,0,12,12);
		enx+=envx;eny+=envy;

		if(ent>=6)
		{
			DestroyEnemy(false);
		}
	}

	/// <summary>
	/// Horizontal shot moving 5.5 per call in direction ena[1] with a 16x8 box; terrain handling
	/// and the ending match Mn_Attack2.
	/// </summary>
	void Mr_Attack1()
	{
		if(ent==0)
		{
			enlife=12;
			encvx=5.5f*ena[1];encvy=0;
			enSR.sprite=Chr[0];
			enSR.flipX=(ena[1]==-1);
			enSR.flipY=false;
		}
		envx=0;envy=0;
		envx+=encvx;envy+=encvy;
		SHB.SmashBlock(enn,enx,eny,envx,envy,0,0,16,8);
		if(!SHB.ret_smashf)
		{
			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
			enx=SHB.ret_x;eny=SHB.ret_y;
			encvx=SHB.ret_cvx;encvy=SHB.ret_cvy;
			enlift=SHB.ret_lift;enbv=SHB.ret_bv;
		}
		else
		{
			enx+=envx;eny+=envy;
		}
		if(SHB.ret_smashf||encvx==100)
		{
			enpEB.EnemyBorn(-1,69,enx+px,eny+py,null,new float[1]	{0});
			DestroyEnemy(false);
		}
	}

	/// <summary>
	/// Falling, sliding shot. Gravity adds 0.25 downward per call up to 4.5, and friction slows it.
	/// After 60 calls, on a smash or on the 100 code it bursts into six type-51 objects, passing
	/// ena[0] and the index 0-5.
	/// </summary>
	void Ci_Attack0()
	{
		if(ent==0)
		{
			enlife=8;
			if(ena[2]==0)
			{
				encvx=4.125f*ena[1];encvy=1.375f;
			}
			else
			{
				encvx=2.125f*ena[1];encvy=0.375f;
			}
			// Random.Range(0,4) gives 0-3, so anit[0] starts at -1, 3, 7 or 11, and the first +1
			// lands on one of the four quarter poses (0, 4, 8, 12).
			anit[0]=Random.Range(0,4)*4-1;
			enSR.sprite=Chr[0];
		}
		envx=0;envy=0;

		if(!endie)
		{
			// The spin advances 1 per call in the air and 2 per call when sliding on the ground,
			// and it stops when both velocities are 0. Each quarter of the 16-step cycle picks one
			// flip combination.
			if(encvy==0)
			{
				if(encvx!=0)
				{
					anit[0]=(anit[0]+2)%(4*4);
				}
			}
			else
			{
				anit[0]=(anit[0]+1)%(4*4);
			}
			switch(anit[0]/4)
			{
			case 0:
				enSR.flipX=(ena[1]==-1);
				enSR.flipY=false;
				break;
			case 1:
				enSR.flipX=(ena[1]==-1);
				enSR.flipY=true;
				break;
			case 2:
				enSR.flipX=!(ena[1]==-1);
				enSR.flipY=true;
				break;
			case 3:
				enSR.flipX=!(ena[1]==-1);
				enSR.flipY=false;
				break;
			}
		}

		encvy-=0.25f;
		if(encvy<(+0f*0.25f-4.5f))
		{
			encvy=(+0f*0.25f-4.5f);
		}

		// The argument is true when encvy is exactly -0.25 after gravity, which is what a vertical
		// velocity of 0 becomes.
		OffsetLift(encvy==(0.25f*-1f+0f*0.25f));
		envx+=encvx;envy+=encvy;
		SHB.SmashBlock(enn,enx,eny,envx,envy,0,0,8,8);
		if(!SHB.ret_smashf)
		{
			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
			enx=SHB.ret_x;eny=SHB.ret_y;
			encvx=SHB.ret_cvx;encvy=SHB.ret_cvy;
			enlift=SHB.ret_lift;enbv=SHB.ret_bv;
		}
		else
		{
			enx+=envx;eny+=envy;
		}

		// Friction skips the 100 code so the check below still sees it. On the ground, variant 0
		// loses 0.25 per call and other variants lose 0.0625; in the air all lose 0.0625. Max/Min
		// keep the speed from crossing 0.
		if(encvx!=100)
		{
			if(encvy==0)
			{
				if(ena[2]==0)
				{
					if(encvx>0)
					{
						encvx=Mathf.Max(encvx-0.25f,0);
					}
					else if(encvx<0)
					{
						encvx=Mathf.Min(encvx+0.25f,0);
					}
				}
				else
				{
					if(encvx>0)
					{
						encvx=Mathf.Max(encvx-0.25f/4,0);
					}
					else if(encvx<0)
					{
						encvx=Mathf.Min(encvx+0.25f/4,0);
					}
				}
			}
			else
			{
				if(encvx>0)
				{
					encvx=Mathf.Max(encvx-0.25f/4,0);
				}
				else if(encvx<0)
				{
					encvx=Mathf.Min(encvx+0.25f/4,0);
				}
			}
		}

		if(SHB.ret_smashf||encvx==100||ent>=12*5)
		{
			soundM.sePlay(25,0.375f*Title_ButtonCtrl.sevol);
			for(int i=0;i<6;i++)
			{
				enpEB.EnemyBorn(-1,51,enx+px,eny+py,new GameObject[2],new float[2]	{ena[0],i});
			}
			DestroyEnemy(false);
		}
	}

	/// <summary>
	/// Burst fragment that shows sprite 3 for two calls, then moves 3 per call at ena[1]*60 degrees
	/// during ent 2-7, stops at ent 8 and is removed at ent 14. Indices 0-5 give six evenly spaced
	/// directions.
	/// </summary>
	void Ci_Attack0C()
	{
		if(ent==0)
		{
			enlife=8;
			encvx=0;encvy=0;
		}
		if(ent==2*1)
		{
			encvx=Mathf.Cos(ena[1]/3*Mathf.PI)*3;
			encvy=Mathf.Sin(ena[1]/3*Mathf.PI)*3;
		}
		if(ent==2*4)
		{
			encvx=0;encvy=0;
		}
		envx=0;envy=0;

		if(ent==2*7)
		{
			DestroyEnemy(false);
		}
		else
		{
			// Sprites run 0,0,1,1,2,2 while moving and 2,2,1,1,0,0 once stopped, with
			// (11-(ent-2))/2 mirroring the first ramp.
			if(ent<2*1)
			{
				enSR.sprite=Chr[3];
			}
			else if(ent<2*4)
			{
				enSR.sprite=Chr[(ent-2)/2];
			}
			else
			{
				enSR.sprite=Chr[(11-(ent-2))/2];
			}
			envx+=encvx;envy+=encvy;
			SHB.SmashBlock(enn,enx,eny,envx,envy,0,0,12,12);
			enx+=envx;eny+=envy;
		}
	}

	/// <summary>
	/// Lobbed shot whose speed grows with ena[2]: 0 gives 0.75 forward and 1.0625 up, while 1 gives
	/// 2.25 and 1.3125. Gravity is 0.125 per call, capped at 2.25 downward, with no friction; the
	/// spin matches Ci_Attack0.
	/// </summary>
	void Ci_Attack1()
	{
		if(ent==0)
		{
			enlife=16;
			encvx=(ena[2]*2+1)*0.75f*ena[1];
			encvy=(ena[2]*2+8.5f)/8;
			anit[0]=Random.Range(0,4)*4-1;
			enSR.sprite=Chr[0];
		}
		envx=0;envy=0;

		if(!endie)
		{
			if(encvy==0)
			{
				if(encvx!=0)
				{
					anit[0]=(anit[0]+2)%(4*4);
				}
			}
			else
			{
				anit[0]=(anit[0]+1)%(4*4);
			}
			switch(anit[0]/4)
			{
			case 0:
				enSR.flipX=(ena[1]==-1);
				enSR.flipY=false;
				break;
			case 1:
				enSR.flipX=(ena[1]==-1);
				enSR.flipY=true;
				break;
			case 2:
				enSR.flipX=!(ena[1]==-1);
				enSR.flipY=true;
				break;
			case 3:
				enSR.flipX=!(ena[1]==-1);
				enSR.flipY=false;
				break;
			}
		}

		encvy-=1f/8;
		if(encvy<(+0f*1f/8-2.25f))
		{
			encvy=(+0f*1f/8-2.25f);
		}

		OffsetLift(encvy==(0.125f*-1f+0f*1f/8));
		envx+=encvx;envy+=encvy;
		SHB.SmashBlock(enn,enx,eny,envx,envy,0,0,8,8);
		if(!SHB.ret_smashf)
		{
			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
			enx=SHB.ret_x;eny=SHB.ret_y;
			encvx=SHB.ret_cvx;encvy=SHB.ret_cvy;
			enlift=SHB.ret_lift;enbv=SHB.ret_bv;
		}
		else
		{
			enx+=envx;eny+=envy;
		}

		// Terrain codes 100-400 burst into four type-53 objects, passing encvx/100-1 (0 to 3) as
		// their second value, while 500 spawns a single one with 0.
		if(SHB.ret_smashf||encvx==100||encvx==200||encvx==300||encvx==400||encvx==500)
		{
			soundM.sePlay(25,0.375f*Title_ButtonCtrl.sevol);
			soundM.sePlay(42,0.375f*Title_ButtonCtrl.sevol);
			if(encvx==500)
			{
				enpEB.EnemyBorn(-1,53,enx+px,eny+py,new GameObject[2],new float[3]	{ena[0],0,0});
			}
			else
			{
				for(int i=0;i<4;i++)
				{
					enpEB.EnemyBorn(-1,53,enx+px,eny+py,new GameObject[2],new float[3]	{ena[0],encvx/100-1,i});
				}
			}
			DestroyEnemy(false);
		}
	}

	/// <summary>
	/// Fragment moving ena[2]*2 per call along +y, -y, +x or -x for ena[1] 0 to 3. It stops at ent
	/// 9 and is removed at ent 18. Sprites go ent/3 up to 2, then back down as (17-ent)/3.
	/// </summary>
	void Ci_Attack1F()
	{
		if(ent==0)
		{
			enlife=16;
			switch((int)ena[1])
			{
			case 0:
				encvx=0;
				encvy=ena[2]*2;
				break;
			case 1:
				encvx=0;
				encvy=-ena[2]*2;
				break;
			case 2:
				encvx=+ena[2]*2;
				encvy=0;
				break;
			case 3:
				encvx=-ena[2]*2;
				encvy=0;
				break;
			}
		}

		if(ent==3*3)
		{
			encvx=0;encvy=0;
		}
		envx=0;envy=0;

		if(ent==3*6)
		{
			DestroyEnemy(false);
		}
		else
		{
			if(ent<3*3)
			{
				enSR.sprite=Chr[ent/3];
			}
			else
			{
				enSR.sprite=Chr[(17-ent)/3];
			}
			envx+=encvx;envy+=encvy;
			SHB.SmashBlock(enn,enx,eny,envx,envy,0,0,14,14);
			enx+=envx;eny+=envy;
		}
	}

	/// <summary>
	/// Stationary bar that widens, then narrows. anic rises as ent/2 to 3 over ent 0-7, holds until
	/// ent 11, then falls to 0 by ent 19. The width w = anic*8+8 (8 to 32) resizes the collider,
	/// and it is removed at ent 20.
	/// </summary>
	void Ci_Attack2()
	{
		if(ent==0)
		{
			enlife=20;
			encvx=0;encvy=0;
			enSR.flipX=false;
			enSR.flipY=false;
		}
		envx=0;envy=0;

		if(!endie)
		{
			if(ent<4*2)
			{
				anic=ent/2;
			}
			else if(ent<4*3)
			{
				anic=4-1;
			}
			else if(ent<4*5)
			{
				anic=((4*5-1)-ent)/2;
			}
			enSR.sprite=Chr[anic];
			w=anic*8+8;
			enBC.size=new Vector2(w,h);
		}

		envx+=encvx;envy+=encvy;
		enx+=envx;eny+=envy;

		if(ent>=4*5)
		{
			DestroyEnemy(false);
		}
	}

	/// <summary>
	/// Rises 16 per call with no collision call, and nothing in this routine removes it.
	/// </summary>
	void Ci_Attack3()
	{
		if(ent==0)
		{
			enlife=32;
			encvx=0;encvy=16;
			enSR.sprite=Chr[0];
			enSR.flipX=false;
			enSR.flipY=false;
		}
		envx=0;envy=0;

		envx+=encvx;envy+=encvy;
		enx+=envx;eny+=envy;
	}

	/// <summary>
	/// Hit box tied to enemy enp[0]. It reads that enemy's number, GetAct(1), GetAct(2) and
	/// position. It is removed when the enemy is gone or when the state kept for that number no
	/// longer holds, and other numbers never remove it from here.
	/// </summary>
	void En_Hit()
	{
		envx=0;envy=0;
		if(enp[0]==null)
		{
			DestroyEnemy(false);
		}
		else
		{
			int enpn=enp[0].GetComponent<Game_EnemyCtrl>().GetNum();
			float enpa1=enp[0].GetComponent<Game_EnemyCtrl>().GetAct(1);
			float enpa2=enp[0].GetComponent<Game_EnemyCtrl>().GetAct(2);
			Vector3 enpos=enp[0].GetComponent<Game_EnemyCtrl>().GetPos();

			if(enpn==11)
			{
				anic=Mathf.Min(ent/2,3-1);
				enSR.sprite=Chr[anic];
			}

			if(enpn==35)
			{
				enSR.sprite=Chr[0];
				enSR.flipX=(enpa1==6);
			}

			if(enpn==5)
			{
				// For parent 5, the x distance to the parent is kept but moved to whichever side
				// the player (myMC) is on.
				enx=enpos.x+Mathf.Abs(enx-enpos.x)*Mathf.Sign(myMC.GetPos().x-enpos.x);
			}

			// It stays with parent 11 until ent 6. For 5, it stays while act 1 is 2, or 3 with act
			// 2 at least 18. For 30, it stays while act 1 is 0, or 3 with act 2 at least 6. For
			// 31, it stays while act 1 is 0, or 6 with act 2 at least 2. For 35, it stays while
			// act 1 is 0, or 5 or 6 with act 2 at least 6, since && binds before ||.
			if(((enpn==11)&&(ent>=6))
			 ||((enpn==5)&&(enpa1!=2)&&((enpa1!=3)||(enpa2<18)))
			 ||((enpn==30)&&(enpa1!=0)&&((enpa1!=3)||(enpa2<6)))
			 ||((enpn==31)&&(enpa1!=0)&&((enpa1!=6)||(enpa2<2)))
			 ||((enpn==35)&&(enpa1!=0)&&((enpa1!=5)&&(enpa1!=6)||(enpa2<6))))
			{
				DestroyEnemy(false);
			}
		}
	}
}
