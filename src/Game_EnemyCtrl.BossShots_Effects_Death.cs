/*
 * Runs the per-frame behaviour of boss projectiles, short hit and clash effects, breakable blocks,
 * riding on lifts and the two death sequences, all on this enemy's shared fields: ent as the frame
 * counter, ena as parameters, encvx/encvy as base velocity, envx/envy as this frame's displacement
 * and enx/eny as position. Each routine clears envx/envy, adds velocity, then either moves
 * directly or runs SHB.SpHitBG and copies its ret_ results back. A returned encvx of 100 or -100
 * is treated as the end of a projectile's flight: the projectile spawns an effect and destroys
 * itself. Effects pick sprite frames from ent and remove themselves at a fixed frame. Block and
 * boss-death code rewrites Game_StageInit.fld, fldhit and the chip map together so that tiles,
 * collision and graphics stay in step.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour
{
	private void Boss2_HomingS()
	{
		if(this.ent == 0)
		{
			enlife = 1;
			// ena[0] is an angle in steps of π/24 (48 per turn) and ena[1] is the speed; for
			// example, ena[0]=12 gives π/2, so encvx is 0 and encvy equals ena[1].
			encvx = Mathf.Cos(ena[0] / 24.0f * Mathf.PI) * ena[1];
			encvy = Mathf.Sin(ena[0] / 24.0f * Mathf.PI) * ena[1];
		}
		envx = 0.0f;
		envy = 0.0f;
		if(!endie)
		{
			// Splits the 48-step angle into 8 sectors of 6 steps each. The +50 keeps Atan2 results
			// down to -24 non-negative. For example, 0 gives 50/6=8, which is sector 0 (Chr[0],
			// unflipped); 12 gives 62/6=10, sector 2; -24 gives 26/6=4, sector 4 (Chr[0] flipped
			// in x).
			switch(((int)ena[0] + 50) / 6 % 8)
			{
			case 0:
				this.enSR.sprite = Chr[0];
				this.enSR.flipX = false;
				this.enSR.flipY = false;
				break;
			case 1:
				this.enSR.sprite = Chr[1];
				this.enSR.flipX = false;
				this.enSR.flipY = false;
				break;
			case 2:
				this.enSR.sprite = Chr[2];
				this.enSR.flipX = false;
				this.enSR.flipY = false;
				break;
			case 3:
				this.enSR.sprite = Chr[1];
				this.enSR.flipX = true;
				this.enSR.flipY = false;
				break;
			case 4:
				this.enSR.sprite = Chr[0];
				this.enSR.flipX = true;
				this.enSR.flipY = false;
				break;
			case 5:
				this.enSR.sprite = Chr[1];
				this.enSR.flipX = true;
				this.enSR.flipY = true;
				break;
			case 6:
				this.enSR.sprite = Chr[2];
				this.enSR.flipX = false;
				this.enSR.flipY = true;
				break;
			case 7:
				this.enSR.sprite = Chr[1];
				this.enSR.flipX = false;
				this.enSR.flipY = true;
				break;
			}
		}
		if(!endie){
			if(encvx != 100 && encvx != -100)
			{
				if(enp[0] != null)
				{
					// Re-aims at the target every frame, rounding the angle to the nearest 1/48
					// turn, so the shot turns in discrete steps while keeping its speed ena[1].
					ena[0] = Mathf.Round(Mathf.Atan2(enp[0].GetComponent<Game_MyCtrl>().GetPos().y - eny, enp[0].GetComponent<Game_MyCtrl>().GetPos().x - enx) / Mathf.PI * 24.0f);
					encvx = Mathf.Cos(ena[0] / 24.0f * Mathf.PI) * ena[1];
					encvy = Mathf.Sin(ena[0] / 24.0f * Mathf.PI) * ena[1];
				}
				else if(this.ent % 5 == 0)
				{
					// With no target, searches only on every fifth frame.
					enp[0] = enpEB.SearchTarget(0, this.gameObject);
				}
				envx += this.encvx;
				envy += this.encvy;
				// SpHitBG hands back its results in the ret_ fields, so they must be copied back
				// straight after the call, before any other caller can overwrite them.
				SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);
				enx = SHB.ret_x;
				eny = SHB.ret_y;
				encvx = SHB.ret_cvx;
				encvy = SHB.ret_cvy;
				enlift = SHB.ret_lift;
				enbv = SHB.ret_bv;
			}
			if(encvx == 100 || encvx == -100){
				// The effect is placed at the collider offset (px, py), not at the bare position.
				enpEB.EnemyBorn(-1, 69, enx + px, eny + py, null, new float[1]);
				DestroyEnemy(false);
				return;
			}
		}else{
			// A projectile that is already dying is removed without any effect.
			DestroyEnemy(false);
			return;
		}
	}

	// ラインを進んで反射
	private void Boss3_ReflectS()
	{
		if(this.ent == 0)
		{
			enlife = 1;
			encvx = 0.5f;
			// Drifts right at a fixed 0.5 per frame, with ena[0] as the starting vertical speed.
			encvy = ena[0];
			this.enSR.sprite = Chr[0];
			this.enSR.flipX = false;
			this.enSR.flipY = false;
		}
		envx = 0.0f;
		envy = 0.0f;
		if(!endie)
		{
			anit[0]++;
			// A 12-frame ping-pong animation: anic runs 0,0,0,1,1,1 and then (11-anit)/3+1 gives
			// 2,2,2,1,1,1.
			anit[0] %= 12;
			if(anit[0] < 6)
			{
				anic = anit[0] / 3;
			}
			else
			{
				anic = (11 - anit[0]) / 3 + 1;
			}
			this.enSR.sprite = Chr[anic];
		}
		if(!endie){
			if(encvx != 100 && encvx != -100)
			{
				// Once at or below y 264, x jumps to a random column from 22 to 47 (Random.Range
				// with ints excludes 48), times 8, plus the scroll, and the vertical speed becomes
				// -ena[1].
				if(eny >= 264)
				{
					enx = Random.Range(22, 48) * 8 + Game_FieldScrl.scrx;
					encvy = -ena[1];
				}
				envx += this.encvx;
				envy += this.encvy;
				SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);
				enx = SHB.ret_x;
				eny = SHB.ret_y;
				encvx = SHB.ret_cvx;
				encvy = SHB.ret_cvy;
				enlift = SHB.ret_lift;
				enbv = SHB.ret_bv;
			}
			// Only the +100 result plays a sound. A nonzero ena[2] splits the shot into two
			// type-60 children with opposite parameters, spawned at the bare position instead of
			// the effect.
			if(encvx == 100){
				soundM.sePlay(25, 0.375f * Title_ButtonCtrl.sevol);
				if(ena[2] == 0)
				{
					enpEB.EnemyBorn(-1, 69, enx + px, eny + py, null, new float[1]);
				}else{
					enpEB.EnemyBorn(-1, 60, enx, eny, new GameObject[2], new float[1]{ena[2]});
					enpEB.EnemyBorn(-1, 60, enx, eny, new GameObject[2], new float[1]{-ena[2]});
				}
				DestroyEnemy(false);
				return;
			}
			if(encvx == -100){
				enpEB.EnemyBorn(-1, 69, enx + px, eny + py, null, new float[1]);
				DestroyEnemy(false);
				return;
			}
		}else{
			DestroyEnemy(false);
			return;
		}
	}

	// 生成した敵について一定フレーム間追従する
	private void Boss3_RayW()
	{
		if(this.ent == 0)
		{
			enlife = 1;
			encvx = 0.0f;
			encvy = 0.0f;
			if(enp[0] != null)
			{
				// Stores the parent's position in ena[3..4] and places this object at offset
				// (31,37) from it.
				ena[3] = enp[0].GetComponent<Game_EnemyCtrl>().GetPos().x;
				ena[4] = enp[0].GetComponent<Game_EnemyCtrl>().GetPos().y;
				enx = ena[3] + 31;
				eny = ena[4] + 37;
			}
			this.enSR.sprite = Chr[0];
			this.enSR.flipX = false;
			this.enSR.flipY = false;
		}
		envx = 0.0f;
		envy = 0.0f;
		if(enp[0] != null)
		{
			// Follows the parent by the parent's movement since last frame, and keeps the 31/37
			// offset.
			envx += enp[0].GetComponent<Game_EnemyCtrl>().GetPos().x - ena[3];
			envy += enp[0].GetComponent<Game_EnemyCtrl>().GetPos().y - ena[4];
			ena[3] = enp[0].GetComponent<Game_EnemyCtrl>().GetPos().x;
			ena[4] = enp[0].GetComponent<Game_EnemyCtrl>().GetPos().y;
			enx += envx;
			eny += envy;
		}
		else
		{
			DestroyEnemy(false);
			return;
		}
		// Lives at most 60 frames, and ends sooner if the parent is gone.
		if(this.ent >= 60)
		{
			DestroyEnemy(false);
			return;
		}
	}

	private void Boss8_Clash()
	{
		if(this.ent == 0)
		{
			enlife = 1;
			encvx = Mathf.Cos(ena[0] / 24.0f * Mathf.PI) * ena[1];
			encvy = Mathf.Sin(ena[0] / 24.0f * Mathf.PI) * ena[1];
			this.enSR.flipX = false;
			this.enSR.flipY = false;
		}
		envx = 0.0f;
		envy = 0.0f;
		if(!endie){
			// Moves for the first 6 frames only, then stands still.
			if(this.ent == 6)
			{
				encvx = 0.0f;
				encvy = 0.0f;
			}
			switch(Game_WarpJudge.level)
			{
			case 0:
			case 1:
				if(this.ent == 12)
				{
					DestroyEnemy(false);
					return;
				}
				if(this.ent < 6)
				{
					// Levels 0 and 1 show frames 0,0,1,1,2,2 and then (11-ent)/2 gives 2,2,1,1,0,0
					// before removal at frame 12. Other levels outside 0 to 3 change no sprite and
					// never reach a removal here.
					this.enSR.sprite = Chr[this.ent / 2];
				}
				else
				{
					this.enSR.sprite = Chr[(11 - this.ent) / 2];
				}
				break;
			case 2:
			case 3:
				if(this.ent == 132)
				{
					DestroyEnemy(false);
					return;
				}
				if(this.ent < 6)
				{
					this.enSR.sprite = Chr[this.ent / 2];
				}
				else if(this.ent < 126)
				{
					// From frame 6 to 125 it alternates Chr[1] and Chr[2] every two frames, then
					// closes with (131-ent)/2, which gives 2,2,1,1,0,0.
					this.enSR.sprite = Chr[(this.ent - 6) / 2 % 2 + 1];
				}
				else
				{
					this.enSR.sprite = Chr[(131 - this.ent) / 2];
				}
				break;
			}
			envx += this.encvx;
			envy += this.encvy;
			enx += envx;
			eny += envy;
		}else{
			DestroyEnemy(false);
			return;
		}
	}

	private void Boss9_Tenugui()
	{
		envx = 0.0f;
		envy = 0.0f;
		if(enp[0] == null)
		{
			DestroyEnemy(false);
			return;
		}
		// Action value 6 on the parent mirrors the sprite and the hitbox.
		float enpa1 = this.enp[0].GetComponent<Game_EnemyCtrl>().GetAct(1);

		if(this.ent == 50)
		{
			DestroyEnemy(false);
			return;
		}
// 出現を表す変更
		if(this.ent < 25)
		{
			// anic grows from 1 to 25 over frames 0 to 24, then 49-ent+1 shrinks it from 25 back
			// to 1 by frame 49.
			this.anic = this.ent + 1;
		}
		else
		{
			this.anic = 49 - this.ent + 1;
		}
		this.enSR.sprite = Chr[this.anic];
		this.enSR.flipX = enpa1 == 6;
		// The box widens by 16 per step and is offset by half its width, so it extends from the
		// origin. For example, anic 10 gives w 160 and px 80, which spans 0 to 160, or -160 to 0
		// when mirrored.
		px = this.anic * 8;
		py = 0;
		w = this.anic * 16;
		h = 6;
		if(enpa1 == 6) px *= -1;
		enBC.offset = new Vector2(px, py);
		enBC.size = new Vector2(w, h);
// 移動
		envx += encvx;
		envy += encvy;
		enx += envx;
		eny += envy;
	}

	private void Effect_Hit()
	{
		if(this.ent == 8)
		{
			DestroyEnemy(false);
			return;
		}
		// Eight frames long: 0,0,1,1, then (7-ent)/2 gives 1,1,0,0.
		if(this.ent < 4)
		{
			this.enSR.sprite = Chr[this.ent / 2];
		}
		else
		{
			this.enSR.sprite = Chr[(7 - this.ent) / 2];
		}
	}

	private void Effect_Clash()
	{
		if(this.ent == 0)
		{
			encvx = Mathf.Cos(ena[0] / 24.0f * Mathf.PI) * ena[1];
			encvy = Mathf.Sin(ena[0] / 24.0f * Mathf.PI) * ena[1];
		}
		// Same timing as the level 0 and 1 boss clash, but it ignores endie.
		if(this.ent == 6)
		{
			encvx = 0.0f;
			encvy = 0.0f;
		}
		envx = 0.0f;
		envy = 0.0f;
		if(this.ent == 12)
		{
			DestroyEnemy(false);
			return;
		}
		if(this.ent < 6)
		{
			this.enSR.sprite = Chr[this.ent / 2];
		}
		else
		{
			this.enSR.sprite = Chr[(11 - this.ent) / 2];
		}
		envx += encvx;
		envy += encvy;
		enx += envx;
		eny += envy;
	}

	private void Effect_Break()
	{
		if(this.ent == 0)
		{
			// Converts the position to tile coordinates of 16 px; the index used below is
			// row*fldw+col.
			ena[1] = Mathf.FloorToInt(enx / 16.0f);
			ena[2] = Mathf.FloorToInt(eny / 16.0f);
		}
		if(ena[0] == 0)
		{
			// ena[0]==0 is the breaking mode, which vanishes at once if the tile is already empty.
			// Any other value waits 300 frames and then restores tile 152 as a wall.
			if(Game_StageInit.fld[(int)ena[2] * Game_StageInit.fldw + (int)ena[1]] == 0)
			{
				DestroyEnemy(false);
				return;
			}
			if(this.ent == 20)
			{
				soundM.sePlay(53, 0.28125f * Title_ButtonCtrl.sevol);
				enpEB.EnemyBorn(-1, 70, enx, eny, new GameObject[2], new float[3]);
				enpEB.EnemyBorn(-1, 71, enx, eny, new GameObject[2], new float[1]{1});
				// The tile value, its collision and the drawn chip are changed together.
				Game_StageInit.fld[(int)ena[2] * Game_StageInit.fldw + (int)ena[1]] = 0;
				Game_StageInit.fldhit[(int)ena[2] * Game_StageInit.fldw + (int)ena[1]] = 0;
				mainBGP.SetChip((int)ena[1], (int)ena[2], 0, 1, 1, 1);
				DestroyEnemy(false);
				return;
			}
		}
		else if(this.ent == 300)
		{
			enpEB.EnemyBorn(-1, 70, enx, eny, new GameObject[2], new float[3]);
			Game_StageInit.fld[(int)ena[2] * Game_StageInit.fldw + (int)ena[1]] = 152;
			Game_StageInit.fldhit[(int)ena[2] * Game_StageInit.fldw + (int)ena[1]] = Game_SpHitBG.HIT_WALL;
			mainBGP.SetChip((int)ena[1], (int)ena[2], 152, 1, 1, 1);
			DestroyEnemy(false);
			return;
		}
	}

	private void OffsetLift(bool standf)
	{
		bool fdlf = false;
		if(enlift != null)
		{
			if(enn == 0 || enn == 1 || enn == 11 || enn == 21)
			{
				// Walkers turn back 1 px before either edge of the lift, using half of the lift's
				// GetColP(2) as the half-width.
				if(enx + bghx[1] > enlift.GetComponent<Game_EnemyCtrl>().GetPos().x + enlift.GetComponent<Game_EnemyCtrl>().GetColP(2) / 2.0f - 1)
				{
					encvx = -Mathf.Abs(encvx);
					envx = encvx;
				}
				else if(enx + bghx[0] < enlift.GetComponent<Game_EnemyCtrl>().GetPos().x - enlift.GetComponent<Game_EnemyCtrl>().GetColP(2) / 2.0f + 1)
				{
					encvx = Mathf.Abs(encvx);
					envx = encvx;
				}
			}
			else if(enn == 6)
			{
				if(enx + bghx[1] > enlift.GetComponent<Game_EnemyCtrl>().GetPos().x + enlift.GetComponent<Game_EnemyCtrl>().GetColP(2) / 2.0f - 1)
				{
					// At the right edge, if the player is to the right and it is moving right, it
					// leaps with (2.25, 4.59375) and a sound; otherwise it creeps back at -0.25.
					// The left edge mirrors this.
					if(Mathf.Sign(myMC.GetPos().x - enx) == 1)
					{
						if(encvx > 0)
						{
							soundM.sePlay(43, 0.375f * Title_ButtonCtrl.sevol);
							encvx = 2.25f;
							envx = encvx;
							encvy = 4.59375f;
							envy = encvy;
						}
					}
					else if(encvx > 0)
					{
						encvx = -0.25f;
						envx = encvx;
					}
				}
				else if(enx + bghx[0] < enlift.GetComponent<Game_EnemyCtrl>().GetPos().x - enlift.GetComponent<Game_EnemyCtrl>().GetColP(2) / 2.0f + 1)
				{
					if(Mathf.Sign(myMC.GetPos().x - enx) == 1)
					{
						if(encvx < 0)
						{
							encvx = 0.25f;
							envx = encvx;
						}
					}
					else if(encvx < 0)
					{
						soundM.sePlay(43, 0.375f * Title_ButtonCtrl.sevol);
						encvx = -2.25f;
						envx = encvx;
						encvy = 4.59375f;
						envy = encvy;
					}
				}
			}
			else if(enn == 60)
			{
				if(enx + bghx[1] > enlift.GetComponent<Game_EnemyCtrl>().GetPos().x + enlift.GetComponent<Game_EnemyCtrl>().GetColP(2) / 2.0f - 1 || enx + bghx[0] < enlift.GetComponent<Game_EnemyCtrl>().GetPos().x - enlift.GetComponent<Game_EnemyCtrl>().GetColP(2) / 2.0f + 1)
				{
					// Leaving either edge sets the same 100 flag that ends flight elsewhere, and
					// cancels the x step.
					encvx = 100;
					envx = 0;
				}
			}
			if(!fdlf && enn != 99)
			{
				// Plays a landing sound only when standf is false and the type is not in the
				// silent list; type 27, and type 12 with ena[1] of 7, use sound 46.
				if(!standf && enn != 25 && enn != 50 && enn != 52 && enn != 58 && enn != 60)
				{
					if((enn == 12 && ena[1] == 7) || enn == 27)
					{
						soundM.sePlay(46, 0.375f * Title_ButtonCtrl.sevol);
					}
					else
					{
						soundM.sePlay(44, 0.375f * Title_ButtonCtrl.sevol);
					}
				}
				if(encvy <= 0)
				{
					encvy = 0;
				}
			}
			// Adds the lift's own movement so the rider is carried along.
			Vector2 mov = enlift.GetComponent<Game_EnemyCtrl>().GetVec();
			envx += mov.x;
			envy += mov.y;
			if(fdlf)
			{
				enlift = null;
			}
		}
	}

	private void DeadZako()
	{
		soundM.sePlay(52, 0.375f * Title_ButtonCtrl.sevol);
		// Twelve type-70 particles, with the first parameter stepping by 4 from 0 to 44.
		for(int L = 0; L < 12; L++){enpEB.EnemyBorn(-1, 70, enx + px, eny + py, null, new float[3]{L * 4, 3, 0});}
		DestroyEnemy(true);
	}

	private void DeadBoss()
	{
		// ena[2] counts down each frame, and the arena changes only on the frame it equals exactly
		// 2000.
		ena[2]--;
		if(ena[2] == 2000)
		{
			if(enn == 32)
			{
				for(int i = 0; i < Game_StageInit.fldh; i++)
				{
					// Scans the rightmost column for tile 74. Type 32 turns it into tile 11 with
					// no collision and also walls off row 1, columns 1 to 5 and their mirrors from
					// the right edge.
					if(Game_StageInit.fld[i * Game_StageInit.fldw + Game_StageInit.fldw - 1] == 74)
					{
						Game_StageInit.fld[i * Game_StageInit.fldw + Game_StageInit.fldw - 1] = 11;
						Game_StageInit.fldhit[i * Game_StageInit.fldw + Game_StageInit.fldw - 1] = 0;
						mainBGP.SetChip(Game_StageInit.fldw - 1, i, 11, 1, 1, 1);
						enpEB.EnemyBorn(-1, 70, (Game_StageInit.fldw - 1) * 16 + 8, i * 16 + 8, new GameObject[2], new float[3]);
					}
				}
				for(int i = 1; i < 6; i++)
				{
					Game_StageInit.fld[Game_StageInit.fldw * 1 + i] = 159;
					Game_StageInit.fldhit[Game_StageInit.fldw * 1 + i] = Game_SpHitBG.HIT_WALL;
					mainBGP.SetChip(i, 1, 159, 1, 1, 1);
					enpEB.EnemyBorn(-1, 70, i * 16 + 8, 24, new GameObject[2], new float[3]);
					Game_StageInit.fld[Game_StageInit.fldw * 1 + Game_StageInit.fldw - 1 - i] = 159;
					Game_StageInit.fldhit[Game_StageInit.fldw * 1 + Game_StageInit.fldw - 1 - i] = Game_SpHitBG.HIT_WALL;
					mainBGP.SetChip(Game_StageInit.fldw - 1 - i, 1, 159, 1, 1, 1);
					enpEB.EnemyBorn(-1, 70, (Game_StageInit.fldw - 1 - i) * 16 + 8, 24, new GameObject[2], new float[3]);
				}
			}
			else if(enn != 63)
			{
				for(int i = 0; i < Game_StageInit.fldh; i++)
				{
					if(Game_StageInit.fld[i * Game_StageInit.fldw + Game_StageInit.fldw - 1] == 74)
					{
						Game_StageInit.fld[i * Game_StageInit.fldw + Game_StageInit.fldw - 1] = 0;
						Game_StageInit.fldhit[i * Game_StageInit.fldw + Game_StageInit.fldw - 1] = 0;
						mainBGP.SetChip(Game_StageInit.fldw - 1, i, 0, 1, 1, 1);
						enpEB.EnemyBorn(-1, 70, (Game_StageInit.fldw - 1) * 16 + 8, i * 16 + 8, new GameObject[2], new float[3]);
					}
				}
			}
			// Launches upward at speed 6, keeping only the sign of the horizontal speed, at 1/128.
			encvx = Mathf.Sign(this.encvx) * .0078125f;
			encvy = 6;
		}
		if(enn == 63 && eny + 32 <= -64)
		{
			return;
		}
		if(enn == 29 && eny + 32 <= -128)
		{
			Game_WarpJudge.gamef = 2;
			FadeChange.isFadeOut = true;
			return;
		}
		if(enn == 32 && eny - 16 <= 32)
		{
			return;
		}
		// Type 35 ends the stage 300 countdown frames after 2000.
		if(enn == 35 && ena[2] <= 1700)
		{
			Game_WarpJudge.gamef = 2;
			FadeChange.isFadeOut = true;
			return;
		}
		encvy -= 0.25f;
		envx += encvx;
		envy += encvy;
		enx += envx;
		eny += envy;
		// encvy is counted in 0.25 steps, and the +480 keeps the value positive while falling. For
		// example, 5.75 gives 23, 503 % 6 is 5, so a particle spawns now and then every 6 frames.
		if(((int)(encvy / 0.25f) + 480) % 6 == 5)
		{
			enpEB.EnemyBorn(-1, 70, enx + px, eny + py, new GameObject[2], new float[3]);
		}
		if(enn == 32 && eny - 16 <= 32)
		{
			// Type 32 lands at y 48, and from then on the eny-16<=32 check above freezes it.
			eny = 48;
			encvx = 0.0f;
		}
	}
}
