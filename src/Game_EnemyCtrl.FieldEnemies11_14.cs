/*
 * Runs the per-frame behaviour of four field enemies as methods of the partial enemy controller.
 * When ent is 0 a routine sets up life, velocity and its state slots. After that, every call picks
 * a sprite from animation counters and advances a state machine held in ena[1], with a countdown
 * in ena[2]. Three routines then apply gravity and pass the frame's movement to SHB.SpHitBG,
 * copying its ret_ results back into the enemy. SaitamaS instead moves on a fixed circle with no
 * collision. Dead enemies skip all of this and call DeadZako.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour {

	/// <summary>
	/// Walker that paces toward the player and stops to fire a fan of type-56 objects when close.
	/// State 0 walks, state 1 fires on a countdown from 60, and state 2 runs a timed dash driven by
	/// ena[2].
	/// </summary>
	void SaitamaL() {

		// Life by level: 11, 18, then 24 on levels 2 and 3. Any other level leaves enlife
		// unchanged.
		if (ent == 0) {
			switch (Game_WarpJudge.level) {
				case 0:
					enlife = 10 + 1;
					break;
				case 1:
					enlife = 15 + 3;
					break;
				case 2:
				case 3:
					enlife = 20 + 4;
					break;
			}

			// Walk speed is 0.75 or 1.0 toward the player. Mathf.Sign returns 1 for zero, so a
			// player straight above counts as to the right.
			switch (Game_WarpJudge.level) {
				case 0:
				case 1:
				encvx = Mathf.Sign(myMC.GetPos().x - enx) * 0.75f;
				break;
				case 2:
				case 3:
				encvx = Mathf.Sign(myMC.GetPos().x - enx) * 1.0f;
				break;
			}

			encvy = 0.0f;

			ena[1] = 0.0f;
			ena[2] = 0.0f;
		}

		envx = 0.0f;
		envy = 0.0f;

		if (!endie) {
			//Chと表情
			switch ((int)ena[1]) {
				// anit[0] is a turn counter from 0 (left) to 7 (right); -1 snaps it to the end
				// matching the walk direction. Each frame it steps one toward the current
				// direction, and values 1 to 6 show the turn frame.
				case 0:
					//動きCh
					if (anit[0] == -1) {
						if (encvx >= 0 && anit[0] < 7) {
							anit[0] = 7;
						}
						else {
							anit[0] = 0;
						}
					}
					else {
						if (encvx >= 0 && anit[0] < 7) {
							anit[0] = Mathf.Min(anit[0] + 1, 7);
						}
						else if (encvx < 0 && anit[0] > 0) {
							anit[0] = Mathf.Max(anit[0] - 1, 0);
						}
					}
					// Walk cycle of 32 ticks gives frames 1 to 8 through /4+1; for example anit[1]
					// = 13 gives 13/4+1 = 4.
					anit[1] = (anit[1] + 1) % 32;
					//向きCh
					anit[2] = -1;
					//チキン
					if (1 <= anit[0] && anit[0] < 4) {
						// Turn frame is sprite 0. The +100 flip here combines with the XOR by walk
						// direction further down.
						anic = 0;
						if (encvx >= 0) {
							anic += 100;
						}
					}
					else if (4 <= anit[0] && anit[0] < 7) {
						anic = 0;
						if (encvx < 0) {
							anic += 100;
						}
					}
					else {
						anic = anit[1] / 4 + 1;
					}
					break;
				case 1:
					anit[0] = -1;
					anit[1] = -1;
					anit[2] = -1;
					// ena[2] counts down from 60. Above 48 the frame runs 59 → (11-10)/2+14 = 14
					// up to 49 → 11/2+14 = 19, then holds at 19.
					if (ena[2] > 48) {
						anic = (11 - ((int)ena[2] - 49)) / 2 + 14;
					}
					else {
						anic = 19;
					}
					break;
				case 2:
					anit[0] = -1;
					anit[1] = -1;
					// anit[2] cycles 0 to 15, forward when moving right (or standing with the
					// player to the right) and backward otherwise. From -1 it is seeded to 2 so
					// the first backward step lands on 1. Values below 8 give sprites 9 to 12; the
					// rest give 110 to 113, which are sprites 10 to 13 flipped.
					if ((Mathf.Sign(myMC.GetPos().x - enx) == 1.0f && encvx == 0.0f) || encvx > 0.0f) {
						anit[2] = (anit[2] + 1) % 16;
					}
					else {
						if (anit[2] == -1)
						{
							anit[2] = 2;
						}
						anit[2] = (anit[2] + 15) % 16;
					}
					if (anit[2] < 8) {
						anic = anit[2] / 2 + 9;
					}
					else {
						anic = (15 - anit[2]) / 2 + 110;
					}
					break;
			}
			//CH
			enSR.sprite = Chr[anic % 100];
			//反転
			enSR.flipX = anic / 100 % 2 == 1;
			// anic packs the frame: the remainder mod 100 picks the sprite, odd hundreds set flipX
			// and odd two-hundreds set flipY. For example, 113 gives sprite 13 with flipX only.
			enSR.flipY = anic / 200 % 2 == 1;
			// In states 0 and 1 the packed flip is relative to the walk direction, so moving left
			// mirrors it again.
			switch ((int)ena[1]) {
				case 0:
				case 1:
					enSR.flipX = enSR.flipX ^ (encvx < 0);
					break;
			}
		}

		if (!endie) {
			switch ((int)ena[1]) {
				case 0:
					// Attack triggers within 32 px horizontally, or within 48 px from level 2.
					if (Mathf.Abs(myMC.GetPos().x - enx) < 16.0f + 16.0f || (Game_WarpJudge.level >= 2 && Mathf.Abs(myMC.GetPos().x - enx) < 16.0f + 32.0f)) {
						ena[1] = 1.0f;
						ena[2] = 60;
						// This tiny speed barely moves the enemy but keeps the sign of encvx,
						// which the spawn offsets and the flip use to tell which way it faces.
						encvx = Mathf.Sign(myMC.GetPos().x - enx) * 0.25f / 32.0f;
						encvy = 0.0f;
					}
					break;
				case 1:
					ena[2] -= 1.0f;
					// On ticks 53 to 48 it spawns three objects each tick, playing the sound only
					// on the first. Offsets (6,25), (24,23), (36,17), (42,7), (42,-7), (36,-17)
					// trace an arc, scaled by 0.5, 0.75 and 1.0 for i = 0, 1, 2 and mirrored by
					// facing.
					if (ena[2] == 60 - 7) {
						soundM.sePlay(21, 0.375f * Title_ButtonCtrl.sevol);

						for (int i = 0; i <= 2; ++i) {
							enpEB.EnemyBorn(-1, 56, enx + 6.0f * (0.25f * (i + 2)) * Mathf.Sign(encvx), eny + 25.0f * (0.25f * (i + 2)),
							                new GameObject[]{gameObject, null}, new float[1]{0.0f});
						}
					}
					else if (ena[2] == 60 - 8) {
						for (int i = 0; i <= 2; ++i) {
							enpEB.EnemyBorn(-1, 56, enx + 24.0f * (0.25f * (i + 2)) * Mathf.Sign(encvx), eny + 23.0f * (0.25f * (i + 2)),
							                new GameObject[]{gameObject, null}, new float[1]{0.0f});
						}
					}
					else if (ena[2] == 60 - 9) {
						for (int i = 0; i <= 2; ++i) {
							enpEB.EnemyBorn(-1, 56, enx + 36.0f * (0.25f * (i + 2)) * Mathf.Sign(encvx), eny + 17.0f * (0.25f * (i + 2)),
							                new GameObject[]{gameObject, null}, new float[1]{0.0f});
						}
					}
					else if (ena[2] == 60 - 10) {
						for (int i = 0; i <= 2; ++i) {
							enpEB.EnemyBorn(-1, 56, enx + 42.0f * (0.25f * (i + 2)) * Mathf.Sign(encvx), eny + 7.0f * (0.25f * (i + 2)),
							                new GameObject[]{gameObject, null}, new float[1]{0.0f});
						}
					}
					else if (ena[2] == 60 - 11) {
						for (int i = 0; i <= 2; ++i) {
							enpEB.EnemyBorn(-1, 56, enx + 42.0f * (0.25f * (i + 2)) * Mathf.Sign(encvx), eny - 7.0f * (0.25f * (i + 2)),
							                new GameObject[]{gameObject, null}, new float[1]{0.0f});
						}
					}
					else if (ena[2] == 60 - 12) {
						for (int i = 0; i <= 2; ++i) {
							enpEB.EnemyBorn(-1, 56, enx + 36.0f * (0.25f * (i + 2)) * Mathf.Sign(encvx), eny - 17.0f * (0.25f * (i + 2)),
							                new GameObject[]{gameObject, null}, new float[1]{0.0f});
						}
					}
					else if (ena[2] == 0 || (Game_WarpJudge.level >= 2 && ena[2] == 60 - 48)) {
						ena[1] = 0.0f;
						ena[2] = 0.0f;
						switch (Game_WarpJudge.level) {
						case 0:
						case 1:
							encvx = Mathf.Sign(myMC.GetPos().x - enx) * 0.75f;
							break;
						case 2:
						case 3:
							encvx = Mathf.Sign(myMC.GetPos().x - enx) * 1.0f;
							break;
						}
						encvy = 0.0f;
					}
					break;
				case 2:
					// Sound 38 plays at 239 (and also at 209 on level 2 and up). At 180 it dashes
					// at 3.5 or 4.25 toward the player. At 0 it walks again and clears eng.
					ena[2] -= 1.0f;

					if (ena[2] == 240 - 1 || (Game_WarpJudge.level >= 2 && ena[2] == 240 - 31)) {
						soundM.sePlay(38, 0.375f * Title_ButtonCtrl.sevol);
					}

					if (ena[2] == 240 - 60) {
						soundM.sePlay(39, 0.375f * Title_ButtonCtrl.sevol);

						switch (Game_WarpJudge.level) {
						case 0:
						case 1:
							encvx = Mathf.Sign(myMC.GetPos().x - enx) * 3.5f;
							break;
						case 2:
						case 3:
							encvx = Mathf.Sign(myMC.GetPos().x - enx) * 4.25f;
							break;
						}
						encvy = 0.0f;
					}
					else if (ena[2] == 0) {
						ena[1] = 0.0f;
						ena[2] = 0.0f;
						switch (Game_WarpJudge.level) {
						case 0:
						case 1:
							encvx = Mathf.Sign(myMC.GetPos().x - enx) * 0.75f;
							break;
						case 2:
						case 3:
							encvx = Mathf.Sign(myMC.GetPos().x - enx) * 1.0f;
							break;
						}
						encvy = 0.0f;
						eng = false;
					}
					break;
			}

			// Gravity of 0.25 per frame, capped at -4.5. encvy equals exactly -0.25 only when
			// vertical speed was 0 before this frame's gravity, which is the flag OffsetLift
			// receives.
			encvy -= 0.25f;
			if (encvy < -4.5f) {
				encvy = -4.5f;
			}
			OffsetLift(encvy == -0.25f);
			envx += encvx;
			envy += encvy;

			// envx and envy are reset each frame, so they hold only this frame's velocity. The
			// ret_ fields must be read right after the call.
			SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy,
				enlift, enbv, px, py, w, h, bghx, bghy);
			enx = SHB.ret_x;
			eny = SHB.ret_y;
			encvx = SHB.ret_cvx;
			encvy = SHB.ret_cvy;
			enlift = SHB.ret_lift;
			enbv = SHB.ret_bv;
		}
		else {
			DeadZako();
		}
	}

	/// <summary>
	/// Turret that faces the player and cycles through shooting, waiting, hopping and a slam jump.
	/// Levels 0 and 1 start in state 2 with 40 ticks. Level 2 and up start in state 1 with a random
	/// wait of 63 to 183 ticks (0 to 12 times 10, plus 63) and set eng.
	/// </summary>
	void Niracha() {

		if (ent == 0) {
			switch (Game_WarpJudge.level) {
				case 0:
					enlife = 5 + 1;
					break;
				case 1:
					enlife = 25 + 3;
					break;
				case 2:
				case 3:
					enlife = 33 + 3;
					break;
			}

			switch (Game_WarpJudge.level) {
				case 0:
				case 1:
				encvx = 0.0f;
				encvy = 0.0f;
				ena[1] = 2.0f;
				ena[2] = 60 - 20;
				break;
				case 2:
				case 3:
				encvx = 0.0f;
				encvy = 0.0f;
				ena[1] = 1.0f;
				ena[2] = Random.Range(0, 13) * 10 + 60 + 3;
				eng = true;
				break;
			}
		}

		envx = 0.0f;
		envy = 0.0f;

		if (!endie) {
			//Chと表情
			switch ((int)ena[1]) {
				// The shooting frames follow the countdown: sprites 11 to 16 lead up to each shot
				// at 30 and at 12. After that comes frame 1, or frame 2 on level 2 and up in the
				// last 3 ticks.
				case 0:
					//動きCh
					if (anit[0] == -1) {
						if (Mathf.Sign(myMC.GetPos().x - enx) == 1.0f && anit[0] < 7) {
							anit[0] = 7;
						}
						else {
							anit[0] = 0;
						}
					}
					else {
						if (Mathf.Sign(myMC.GetPos().x - enx) == 1.0f && anit[0] < 7) {
							anit[0] = Mathf.Min(anit[0] + 1, 7);
						}
						else if (Mathf.Sign(myMC.GetPos().x - enx) == -1.0f && anit[0] > 0) {
							anit[0] = Mathf.Max(anit[0] - 1, 0);
						}
					}
					anit[1] = -1;
					//チキン
					if (1 <= anit[0] && anit[0] < 4) {
						anic = 0;
						if (Mathf.Sign(myMC.GetPos().x - enx) == 1.0f) {
							anic += 100;
						}
					}
					else if (4 <= anit[0] && anit[0] < 7) {
						anic = 0;
						if (Mathf.Sign(myMC.GetPos().x - enx) == -1.0f) {
							anic += 100;
						}
					}
					else if (ena[2] > 36) {
						anic = 11;
					}
					else if (ena[2] > 34) {
						anic = 12;
					}
					else if (ena[2] > 32) {
						anic = 13;
					}
					else if (ena[2] > 30) {
						anic = 14;
					}
					else if (ena[2] > 28) {
						anic = 15;
					}
					else if (ena[2] > 22) {
						anic = 16;
					}
					else if (ena[2] > 20) {
						anic = 11;
					}
					else if (ena[2] > 18) {
						anic = 12;
					}
					else if (ena[2] > 16) {
						anic = 13;
					}
					else if (ena[2] > 14) {
						anic = 14;
					}
					else if (ena[2] > 12) {
						anic = 15;
					}
					else if (ena[2] > 6) {
						anic = 16;
					}
					else if (ena[2] > 3) {
						anic = 1;
					}
					else if (Game_WarpJudge.level < 2) {
						anic = 1;
					}
					else {
						anic = 2;
					}
					break;
				// Unlike state 0, sprite 3 shows until the last 3 ticks, which matches eng being
				// cleared at 3.
				case 1:
					//動きCh
					if (anit[0] == -1) {
						if (Mathf.Sign(myMC.GetPos().x - enx) == 1.0f && anit[0] < 7) {
							anit[0] = 7;
						}
						else {
							anit[0] = 0;
						}
					}
					else {
						if (Mathf.Sign(myMC.GetPos().x - enx) == 1.0f && anit[0] < 7) {
							anit[0] = Mathf.Min(anit[0] + 1, 7);
						}
						else if (Mathf.Sign(myMC.GetPos().x - enx) == -1.0f && anit[0] > 0) {
							anit[0] = Mathf.Max(anit[0] - 1, 0);
						}
					}
					anit[1] = -1;
					//チキン
					if (1 <= anit[0] && anit[0] < 4) {
						anic = 0;
						if (Mathf.Sign(myMC.GetPos().x - enx) == 1.0f) {
							anic += 100;
						}
					}
					else if (4 <= anit[0] && anit[0] < 7) {
						anic = 0;
						if (Mathf.Sign(myMC.GetPos().x - enx) == -1.0f) {
							anic += 100;
						}
					}
					else if (ena[2] > 3) {
						anic = 3;
					}
					else {
						anic = 2;
					}
					break;
				case 2:
					//動きCh
					if (anit[0] == -1) {
						if (Mathf.Sign(myMC.GetPos().x - enx) == 1.0f && anit[0] < 7) {
							anit[0] = 7;
						}
						else {
							anit[0] = 0;
						}
					}
					else {
						if (Mathf.Sign(myMC.GetPos().x - enx) == 1.0f && anit[0] < 7) {
							anit[0] = Mathf.Min(anit[0] + 1, 7);
						}
						else if (Mathf.Sign(myMC.GetPos().x - enx) == -1.0f && anit[0] > 0) {
							anit[0] = Mathf.Max(anit[0] - 1, 0);
						}
					}
					anit[1] = -1;
					//チキン
					if (1 <= anit[0] && anit[0] < 4) {
						anic = 0;
						if (Mathf.Sign(myMC.GetPos().x - enx) == 1.0f) {
							anic += 100;
						}
					}
					else if (4 <= anit[0] && anit[0] < 7) {
						anic = 0;
						if (Mathf.Sign(myMC.GetPos().x - enx) == -1.0f) {
							anic += 100;
						}
					}
					else {
						anic = 1;
					}
					break;
				// Crouch before a jump: ena[2] 12 → (11-11)/3+4 = 4, rising to 1 → 11/3+4 = 7.
				case 3:
				case 6:
					anit[0] = -1;
					anit[1] = -1;
					anic = (11 - ((int)ena[2] - 1)) / 3 + 4;
					break;
				// Airborne spin over 18 ticks: sprites 8 to 10, then 8 to 10 flipped. The
				// direction comes from encvx, or from the player side while still.
				case 4:
				case 7:
					//動きCh
					anit[0] = -1;
					//向きCh
					if ((Mathf.Sign(myMC.GetPos().x - enx) == 1.0f && encvx == 0.0f) || encvx > 0.0f) {
						anit[1] = (anit[1] + 1) % 18;
					}
					else {
						if (anit[1] == -1)
						{
							anit[1] = 3;
						}
						anit[1] = (anit[1] + 17) % 18;
					}
					//チキン
					if (anit[1] < 9) {
						anic = anit[1] / 3 + 8;
					}
					else {
						anic = (17 - anit[1]) / 3 + 108;
					}
					break;
				// Landing frames reverse the crouch, from 12 → 7 down to 1 → 4.
				case 5:
				case 8:
					anit[0] = -1;
					anit[1] = -1;
					anic = ((int)ena[2] - 1) / 3 + 4;
					break;
			}
			//CH
			enSR.sprite = Chr[anic % 100];
			//反転
			enSR.flipX = anic / 100 % 2 == 1;
			enSR.flipY = anic / 200 % 2 == 1;
			// Every state except the two airborne ones (4 and 7) mirrors to face the player.
			switch ((int)ena[1]) {
				case 0:
				case 1:
				case 2:
				case 3:
				case 5:
				case 6:
				case 8:
					enSR.flipX = enSR.flipX ^ (Mathf.Sign(myMC.GetPos().x - enx) == -1.0f);
					break;
			}
		}

		if (!endie) {
			switch ((int)ena[1]) {
				case 0:
					ena[2] -= 1.0f;

					// Shots fire at countdown 30 and 12. A countdown started at 22 (levels 0 and
					// 1) only reaches the one at 12; 38 (level 2 and up) reaches both.
					if (ena[2] == 36 - 24 || ena[2] == 36 - 6) {
						soundM.sePlay(15, 0.375f * Title_ButtonCtrl.sevol);

						// The object appears 10 px toward the player. The second value is 0 for a
						// player to the right and 24 to the left. The third is 4.25 on levels 0
						// and 1 and 5.25 on levels 2 and 3.
						enpEB.EnemyBorn(-1, 57, enx + 10.0f * Mathf.Sign(myMC.GetPos().x - enx), eny + 4.0f,
						                new GameObject[]{null, null}, new float[]{2.0f, (-Mathf.Sign(myMC.GetPos().x - enx) + 1.0f) * 12.0f,
							Mathf.Floor(Game_WarpJudge.level / 2) * 1.0f + 4.0f + 0.25f});
					}
					else if (ena[2] == 0) {
						switch (Game_WarpJudge.level) {
							case 0:
							case 1:
							ena[1] = 2.0f;
							ena[2] = 60 - 20;
							break;
							case 2:
							case 3:
							ena[1] = 1.0f;
							ena[2] = Random.Range(0, 13) * 10 + 60 + 3;
							eng = true;
							break;
						}
					}
					break;
				case 1:
					ena[2] -= 1.0f;

					// eng is cleared 3 ticks before state 1 ends.
					if (ena[2] == 3) {
						eng = false;
					}
					else if (ena[2] == 0) {
						ena[1] = 2.0f;
						ena[2] = 60 - 40;
					}
					break;
				case 2:
					ena[2] -= 1.0f;

					if (ena[2] == 0) {
						// Before jumping, the box shrinks to 16×16 lowered by 6. Levels 0 and 1
						// always hop (state 3); level 2 and up pick the slam (state 6) half the
						// time.
						if (Game_WarpJudge.level < 2 || Random.value < 0.5f) {
							px = 0.0f;
							py = -6.0f;
							w = 16.0f;
							h = 16.0f;
							enBC.offset = new Vector2(px, py);
							enBC.size = new Vector2(w, h);
							ena[1] = 3.0f;
							ena[2] = 60 - 48;
						}
						else {
							px = 0.0f;
							py = -6.0f;
							w = 16.0f;
							h = 16.0f;
							enBC.offset = new Vector2(px, py);
							enBC.size = new Vector2(w, h);
							ena[1] = 6.0f;
							ena[2] = 60 - 48;
						}
					}
					break;
				case 3:
					ena[2] -= 1.0f;

					if (ena[2] == 0) {
						soundM.sePlay(43, 0.375f * Title_ButtonCtrl.sevol);

						ena[1] = 4.0f;
						ena[2] = 60 - 56;
						// Horizontal speed is the gap to the player over 61, clamped to ±16. On
						// level 2 and up the jump speed is 6.125 or 7.625 at random.
						encvx = Mathf.Min(Mathf.Max((myMC.GetPos().x - enx) / 61.0f, -8.0f * 2.0f), 8.0f * 2.0f);
						switch (Game_WarpJudge.level) {
							case 0:
							case 1:
							encvy = 7.625f;
							break;
							case 2:
							case 3:
							encvy = (Random.Range(0, 2) * 6.0f + 24.0f + 0.5f) * 0.25f;
							break;
						}
					}
					break;
				case 4:
					// Each landing (encvy 0) uses one of the 4 counts and hops again. The fourth
					// landing reaches 0, and the zeroing below cancels that last hop.
					if (encvy == 0.0f) {
						ena[2] -= 1.0f;

						if (ena[2] > 0.0f) {
							soundM.sePlay(43, 0.375f * Title_ButtonCtrl.sevol);
						}

						encvx = Mathf.Min(Mathf.Max((myMC.GetPos().x - enx) / 61.0f, -8.0f * 2.0f), 8.0f * 2.0f);
						switch (Game_WarpJudge.level) {
							case 0:
							case 1:
							encvy = 7.625f;
							break;
							case 2:
							case 3:
							encvy = (Random.Range(0, 2) * 6.0f + 24.0f + 0.5f) * 0.25f;
							break;
						}
					}

					if (ena[2] == 0) {
						ena[1] = 5.0f;
						ena[2] = 60 - 48;
						encvx = 0.0f;
						encvy = 0.0f;
					}
					break;
				case 5:
					ena[2] -= 1.0f;

					// Restores the 16×28 box before shooting again.
					if (ena[2] == 0) {
						px = 0.0f;
						py = -2.0f;
						w = 16.0f;
						h = 28.0f;
						enBC.offset = new Vector2(px, py);
						enBC.size = new Vector2(w, h);
						ena[1] = 0.0f;
						switch (Game_WarpJudge.level) {
							case 0:
							case 1:
							ena[2] = 60 - 38;
							break;
							case 2:
							case 3:
							ena[2] = 60 - 22;
							break;
						}
					}
					break;
				case 6:
					ena[2] -= 1.0f;

					if (ena[2] == 0) {
						soundM.sePlay(45, 0.375f * Title_ButtonCtrl.sevol);

						ena[1] = 7.0f;
						ena[2] = 60 - 59;
						// Higher jump with speed toward the player over 27, starting at 6.875
						// upward.
						encvx = Mathf.Min(Mathf.Max((myMC.GetPos().x - enx) / 27.0f, -8.0f * 2.0f), 8.0f * 2.0f);
						encvy = 2.75f + 4.125f;
					}
					break;
				case 7:
					// Vertical speed falls 0.25 per frame from 6.875, reaching -0.125 after 28
					// steps near the top. There it drops horizontal motion and slams down at the
					// -4.5 cap.
					if (ena[2] == 60 - 59) {
						if (encvy == -0.125f) {
							ena[2] = 0.0f;
							encvx = 0.0f;
							encvy = -4.5f;
						}
					}
					else if (encvy == 0.0f) {
						// On landing it spawns two type-60 objects at ±4.25, one to each side.
						enpEB.EnemyBorn(-1, 60, enx, eny - 8.0f, new GameObject[]{null, null}, new float[1]{2.0f * 2.0f + 0.25f});
						enpEB.EnemyBorn(-1, 60, enx, eny - 8.0f, new GameObject[]{null, null}, new float[1]{-(2.0f * 2.0f + 0.25f)});

						ena[1] = 8.0f;
						ena[2] = 60 - 48;
						encvx = 0.0f;
						encvy = 0.0f;
					}
					break;
				case 8:
					ena[2] -= 1.0f;

					if (ena[2] == 0) {
						px = 0.0f;
						py = -2.0f;
						w = 16.0f;
						h = 28.0f;
						enBC.offset = new Vector2(px, py);
						enBC.size = new Vector2(w, h);
						ena[1] = 0.0f;
						switch (Game_WarpJudge.level) {
							case 0:
							case 1:
							ena[2] = 60 - 38;
							break;
							case 2:
							case 3:
							ena[2] = 60 - 22;
							break;
						}
					}
					break;
			}

			encvy -= 0.25f;
			if (encvy < -4.5f) {
				encvy = -4.5f;
			}
			OffsetLift(encvy == -0.25f);
			envx += encvx;
			envy += encvy;

			// During the slam, collision is run with enn offset by 100.
			if (ena[1] == 7) {
				SHB.SpHitBG(enn + 100, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);
			}
			else {
				SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);
			}
			enx = SHB.ret_x;
			eny = SHB.ret_y;
			encvx = SHB.ret_cvx;
			encvy = SHB.ret_cvy;
			enlift = SHB.ret_lift;
			enbv = SHB.ret_bv;
		}
		else {
			DeadZako();
		}
	}

	/// <summary>
	/// Orbiter that circles its spawn point at radius 32. It records its position change as
	/// velocity and skips background collision.
	/// </summary>
	void SaitamaS() {
                    
		// apos starts as the current position, so an ena[0] outside 0 to 3 leaves the enemy in
		// place.
		Vector2 apos = new Vector2(enx, eny);

		if (ent == 0) {
			// The spawn point is kept in ena[1], ena[2] as the centre. ena[0] 0 and 1 start at the
			// top, 2 and 3 at the bottom.
			ena[1] = enx;
			ena[2] = eny;

			switch ((int)ena[0]) {
				case 0:
				case 1:
				enx = ena[1] + Mathf.Cos(90 * Mathf.Deg2Rad) * 32.0f;
				eny = ena[2] + Mathf.Sin(90 * Mathf.Deg2Rad) * 32.0f;
				break;
				case 2:
				case 3:
				enx = ena[1] + Mathf.Cos(270 * Mathf.Deg2Rad) * 32.0f;
				eny = ena[2] + Mathf.Sin(270 * Mathf.Deg2Rad) * 32.0f;
				break;
			}

			enSR.flipX = false;
			enSR.flipY = false;
		}

		envx = 0.0f;
		envy = 0.0f;

		if (!endie) {
			//Chと表情
			anit[0] = (anit[0] + 1) % 12;
			if (anit[0] < 6) {
				anic = anit[0] / 3;
			}
			else {
				anic = (11 - anit[0]) / 3 + 1;
			}
			//CH
			enSR.sprite = Chr[anic % 100];
			//反転
			enSR.flipX = anic / 100 % 2 == 1;
			enSR.flipY = anic / 200 % 2 == 1;
		}

		// The angle is ent times 2.5 degrees (levels 0 and 1) or 4 degrees, so one lap takes 144
		// or 90 units of ent.
		float entu = ent;
		switch (Game_WarpJudge.level) {
			case 0:
			case 1:
			entu *= 2.5f;
			break;
			case 2:
			case 3:
			entu *= 4.0f;
			break;
		}

		if (!endie) {
			// Cases 0 and 2 add the angle (counter-clockwise), while 1 and 3 negate it
			// (clockwise). -(0+270) equals 90 and -(0+90) equals -90, so each starts where setup
			// placed it.
			switch ((int)ena[0]) {
				case 0:
					apos = new Vector2(ena[1] + Mathf.Cos((entu + 90) * Mathf.Deg2Rad) * 32.0f,
						ena[2] + Mathf.Sin((entu + 90) * Mathf.Deg2Rad) * 32.0f);
					break;
				case 1:
					apos = new Vector2(ena[1] + Mathf.Cos(-(entu + 270) * Mathf.Deg2Rad) * 32.0f,
						ena[2] + Mathf.Sin(-(entu + 270) * Mathf.Deg2Rad) * 32.0f);
					break;
				case 2:
					apos = new Vector2(ena[1] + Mathf.Cos((entu + 270) * Mathf.Deg2Rad) * 32.0f,
						ena[2] + Mathf.Sin((entu + 270) * Mathf.Deg2Rad) * 32.0f);
					break;
				case 3:
					apos = new Vector2(ena[1] + Mathf.Cos(-(entu + 90) * Mathf.Deg2Rad) * 32.0f,
						ena[2] + Mathf.Sin(-(entu + 90) * Mathf.Deg2Rad) * 32.0f);
					break;
			}

			// The displacement is stored as velocity and the position is set straight to the orbit
			// point.
			encvx = apos.x - enx;
			encvy = apos.y - eny;
			envx += encvx;
			envy += encvy;
			enx = apos.x;
			eny = apos.y;
		}
		else {
			DeadZako();
		}
	}

	/// <summary>
	/// Hopper that does three small hops, then dashes at the player and leaps when near.
	/// </summary>
	void JienS() {
		// Life 6, 14, then 22 on levels 2 and 3.
		if (ent == 0) {
			switch (Game_WarpJudge.level) {
				case 0:
					enlife = 5 + 1;
					break;
				case 1:
					enlife = 13 + 1;
					break;
				case 2:
				case 3:
					enlife = 18 + 1 + 3;
					break;
			}

			encvx = 0.0f;
			encvy = 0.0f;
			ena[1] = 0.0f;
			// A countdown of 27 drives the three hops in state 0.
			ena[2] = 27;
		}

		envx = 0.0f;
		envy = 0.0f;

		if (!endie) {
			//Chと表情
			switch ((int)ena[1]) {
				case 0:
					//動きCh
					if (anit[0] == -1) {
						if (Mathf.Sign(myMC.GetPos().x - enx) == 1.0f && anit[0] < 7) {
							anit[0] = 7;
						}
						else {
							anit[0] = 0;
						}
					}
					else {
						if (Mathf.Sign(myMC.GetPos().x - enx) == 1.0f && anit[0] < 7) {
							anit[0] = Mathf.Min(anit[0] + 1, 7);
						}
						else if (Mathf.Sign(myMC.GetPos().x - enx) == -1.0f && anit[0] > 0) {
							anit[0] = Mathf.Max(anit[0] - 1, 0);
						}
					}
					anit[1] = -1;
					//チキン
					if (1 <= anit[0] && anit[0] < 4) {
						anic = 0;
						if (Mathf.Sign(myMC.GetPos().x - enx) == 1.0f) {
							anic += 100;
						}
					}
					else if (4 <= anit[0] && anit[0] < 7) {
						anic = 0;
						if (Mathf.Sign(myMC.GetPos().x - enx) == -1.0f) {
							anic += 100;
						}
					}
					else if (encvy != 0) {
						anic = 1;
					}
					else if (((int)ena[2] - 2) / 3 % 3 == 2) {
						anic = 4;
					}
					else if (((int)ena[2] - 2) / 3 % 3 == 1) {
						anic = 5;
					}
					else if (((int)ena[2] - 2) / 3 % 3 == 0) {
						anic = 4;
					}
					break;
				// Spin over 18 ticks, forward only while moving right. Sprites 0 to 2, then 1 to 3
				// flipped through 101 to 103.
				case 1:
					//動きCh
					anit[0] = -1;
					//向きCh
					if (encvx > 0.0f) {
						anit[1] = (anit[1] + 1) % 18;
					}
					else {
						if (anit[1] == -1)
						{
							anit[1] = 3;
						}
						anit[1] = (anit[1] + 17) % 18;
					}
					//チキン
					if (anit[1] < 9) {
						anic = anit[1] / 3;
					}
					else {
						anic = (17 - anit[1]) / 3 + 100 + 1;
					}
					break;
			}
			//CH
			enSR.sprite = Chr[anic % 100];
			//反転
			enSR.flipX = anic / 100 % 2 == 1;
			enSR.flipY = anic / 200 % 2 == 1;
			switch ((int)ena[1]) {
				case 0:
					enSR.flipX = enSR.flipX ^ (Mathf.Sign(myMC.GetPos().x - enx) == -1.0f);
					break;
			}
		}

		if (!endie) {
			switch ((int)ena[1]) {
				case 0:
					// The countdown steps down until it hits a value ≡1 mod 9 (19, 10, 1), which
					// hops at 4.125. It then holds there until landing, so 27 gives three hops
					// before reaching 0.
					if (ena[2] % 9 != 1) {
						ena[2] -= 1.0f;

						if (ena[2] % 9 == 1) {
							soundM.sePlay(43, 0.375f * Title_ButtonCtrl.sevol);

							encvy = 4.125f;
						}
					}

					if (ena[2] % 9 == 1) {
						if (encvy == 0.0f) {
							ena[2] -= 1.0f;
						}
					}

					// Dash at 2.625 or 4.375 toward the player, with ena[2] = 1 meaning a leap is
					// still available.
					if (ena[2] == 0) {
						ena[1] = 1.0f;
						ena[2] = 0 + 1 + 0;

						switch (Game_WarpJudge.level) {
							case 0:
							case 1:
							encvx = Mathf.Sign(myMC.GetPos().x - enx) * 3.5f * 0.75f;
							break;
							case 2:
							case 3:
							encvx = Mathf.Sign(myMC.GetPos().x - enx) * 3.5f * 1.25f;
							break;
						}

						encvy = 0.0f;
					}
					break;
				case 1:
					if (ena[2] == 0 + 1 + 0) {
						// It leaps when within 36 px, or within 60 px on level 2 and up.
						if ((Game_WarpJudge.level < 2 && Mathf.Abs(myMC.GetPos().x - enx) < 32 + 4) || (Game_WarpJudge.level >= 2 && Mathf.Abs(myMC.GetPos().x - enx) < 32 + 28)) {
							soundM.sePlay(43, 0.375f * Title_ButtonCtrl.sevol);

							ena[2] = 0 + 0 + 0;

							// On level 2 and up, a player at least 40 above (after the -4)
							// triggers a high jump at 2.5 sideways. Otherwise it does a short hop
							// that keeps the dash speed.
							if (Game_WarpJudge.level >= 2 && myMC.GetPos().y - 4 - eny >= 40) {
								encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2.0f * 1.25f;
								encvy = 6.375f;
							}
							else {
								encvy = 3.375f;
							}
						}
					}
					else if (ena[2] == 0 + 0 + 0) {
						// On landing it stops and restarts the hop cycle with 27.
						if (encvy == 0.0f * 0.25f) {
							ena[1] = 0.0f;
							ena[2] = 0 + 1 + 23 + 3;
							encvx = 0.0f;
							encvy = 0.0f;
						}
					}
					break;
			}

			encvy -= 0.25f;
			if (encvy < -4.5f) {
				encvy = -4.5f;
			}

			OffsetLift(encvy == -0.25f);

			envx += encvx;
			envy += encvy;

			SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy,
				enlift, enbv, px, py, w, h, bghx, bghy);
			enx = SHB.ret_x;
			eny = SHB.ret_y;
			encvx = SHB.ret_cvx;
			encvy = SHB.ret_cvy;
			enlift = SHB.ret_lift;
			enbv = SHB.ret_bv;
		}
		else {
			DeadZako();
		}
	}
}
