/*
 * Each routine advances one enemy type by one step of behaviour. On the call where ent is 0 it
 * sets life by Game_WarpJudge.level, a starting velocity, a state in ena[1] and a countdown in
 * ena[2]. After that it clears the step displacement envx/envy and picks a sprite from Chr through
 * anic. It then runs a small state machine that plays sounds and spawns other enemies through
 * enpEB.EnemyBorn, applies gravity where used, and hands position and velocity to SHB.SpHitBG,
 * copying its ret_ values back. Once endie is set the routines call DeadZako, except Burner, which
 * calls DestroyEnemy(false).
 */
using UnityEngine;
using UnityEngine.SceneManagement;     // Change Scene
using UnityEngine.UI;                  // Canvas Slider etc.

public partial class Game_EnemyCtrl : MonoBehaviour {

private void Mothler(){
	if (ent == 0){
		switch (Game_WarpJudge.level) {
			case 0:
				enlife = 6;
				break;
			case 1:
				enlife = 12;
				break;
			case 2: case 3:
				enlife = 20;
				break;
			}
		// Speed 2 toward the player's side. Mathf.Sign returns 1 for zero, so a player at exactly
		// the same x counts as the non-negative side.
		encvx = Mathf.Sign(myMC.GetPos().x -enx)*2;
		encvy = 0;
		ena[1] = 0;
		// ena[2] is the spawn countdown: 45 steps between spawns on levels 0 and 1, 30 on levels 2
		// and 3.
		switch (Game_WarpJudge.level) {
			case 0: case 1:
				ena[2] = 45;
				break;
			case 2: case 3:
				ena[2] = 30;
				break;
			}
		}
	// envx/envy hold only this step's displacement and restart from zero on every call;
	// encvx/encvy are the lasting velocity added to them below.
	envx = 0;
	envy = 0;
	if (!endie){
		// anit[0] is a 0..7 facing counter. The value -1 means unset and snaps it to 7 when encvx
		// >= 0, or to 0 otherwise. After that it moves one step per call toward the matching end,
		// so a reversal takes seven calls, and counts 1..6 show Chr[0].
		if (anit[0] == -1){
			if (encvx >= 0 && anit[0] < 7){
				anit[0] = 7;
			}else{
				anit[0] = 0;
			}
		}else{
			if (encvx >= 0 && anit[0] < 7){
				anit[0] = Mathf.Min(anit[0]+1,7);
			}else if (encvx < 0 && anit[0] > 0){
				anit[0] = Mathf.Max(anit[0]-1,0);
			}
		}
		// At counts 0 and 7 the 12-step cycle in anit[1] gives frames 1,1,1,2,2,2,3,3,3,2,2,2;
		// e.g. anit[1] = 8 takes the else branch, (11-8)/3 = 1, so anic = 3.
		anit[1] = (anit[1]+1)%12;
		if (1 <= anit[0] && anit[0] < 4){
			anic = 0;
			if (encvx >= 0){
				anic = anic+100;
			}
		}else if (4 <= anit[0] && anit[0] < 7){
			anic = 0;
			if (encvx < 0){
				anic = anic+100;
			}
		}else{
			if (anit[1] < 6){
				anic = (anit[1]/3)+1;
			}else{
				anic = (int)((11 - anit[1])/3)+2;
			}
		}
		// anic packs flags with the sprite index: anic % 100 picks the Chr entry, an odd anic/100
		// sets flipX and an odd anic/200 sets flipY, so 100 shows Chr[0] mirrored. The facing is
		// then XORed into flipX.
		enSR.sprite = Chr[anic%100];
		enSR.flipX = (anic/100)%2 == 1;
		enSR.flipY = (anic/200)%2 == 1;
		enSR.flipX = enSR.flipX ^ encvx < 0;
		}
	if (!endie){
		ena[2] = ena[2] - 1;
		// When the countdown reaches zero, a type-58 enemy is born 8 units below eny and the
		// countdown reloads with the same level-based period.
		if (ena[2] == 0){
			soundM.sePlay(18, 0.375f * Title_ButtonCtrl.sevol);
			enpEB.EnemyBorn(-1, 58, enx,eny-8, new GameObject[2], new float[3]);
			switch (Game_WarpJudge.level) {
				case 0: case 1:
					ena[2] = 45;
					break;
				case 2: case 3:
					ena[2] = 30;
					break;
				}
			}
		envx = envx + encvx;
		envy = envy + encvy;

		// The returned velocity can differ from the one passed in. The encvy == 0 checks in
		// Collins and Chinpoppo can only pass through a value returned here, because those
		// routines never set encvy to zero themselves while waiting.
		SHB.SpHitBG( enn ,  enx ,  eny ,  envx ,  envy ,  encvx ,  encvy ,  enlift ,  enbv ,  px ,  py ,  w ,  h ,  bghx ,  bghy );
		enx = SHB.ret_x;
		eny = SHB.ret_y;
		encvx = SHB.ret_cvx;
		encvy = SHB.ret_cvy;
		enlift = SHB.ret_lift;
		enbv = SHB.ret_bv;
		}else{
		DeadZako();
		}
	}

/// <summary>
/// There is no gravity and no enlife setup. State 0 moves at vertical speed 1.5 until the returned
/// encvy is 0. State 1 then moves at -4.5 with enhitz 5 until that happens again, and state 2 waits
/// 30 steps before going back to 0.
/// </summary>
private void Collins(){
	if (ent == 0){
		encvx = 0;
		encvy = 1.5f;
		ena[1] = 0;
		ena[2] = 0;
		}
	envx = 0;
	envy = 0;
	if (!endie){
		switch ((int)(ena[1])){
			case 0:
				// Every state change sets anit[0] to 3 and it counts down, so the first three
				// steps of a state show a transition frame before the state's resting frame.
				if (anit[0] > 0){
					anic = 1;
				}else{
					anic = 0;
					}
				anit[0] = Mathf.Max(anit[0]-1,0);
				break;
			case 1:
				if (anit[0] > 0){
					anic = 1;
				}else{
					anic = 2;
					}
				anit[0] = Mathf.Max(anit[0]-1,0);
				break;
			case 2:
				if (anit[0] > 0){
					switch (Game_WarpJudge.level) {
						case 0: case 1:
							anic = 3;
							break;
						case 2: case 3:
							anic = 4;
							break;
						}
				}else{
					anic = 2;
					}
				anit[0] = Mathf.Max(anit[0]-1,0);
				break;
			}
		enSR.sprite = Chr[anic%100];
		enSR.flipX = (anic/100)%2 == 1;
		enSR.flipY = (anic/200)%2 == 1;
		}
	if (!endie){
		switch ((int)(ena[1])){
			case 0:
				if (encvy == 0){
					anit[0] = 3;
					ena[1] = 1;
					ena[2] = 0;
					encvx = 0;
					encvy = -4.5f;
					enhitz = 5;
				}
				break;
			case 1:
				if (encvy == 0){
					anit[0] = 3;
					// Reaching zero speed in state 1 plays sound 40. On level 2 and above it also
					// spawns two type-60 enemies 4 units below, with parameters 4.25 and -4.25.
					soundM.sePlay(40, 0.375f * Title_ButtonCtrl.sevol);
					if (Game_WarpJudge.level >= 2) {
						enpEB.EnemyBorn(-1, 60, enx,eny-4, new GameObject[2], new float[]{4.25f});
						enpEB.EnemyBorn(-1, 60, enx,eny-4, new GameObject[2], new float[]{-4.25f});
						}
					ena[1] = 2;
					ena[2] = 30;
					encvx = 0;
					encvy = 0;
					enhitz = 0;
				}
				break;
			case 2:
				ena[2] = ena[2] - 1;
				if (ena[2] == 0){
					anit[0] = 3;
					ena[1] = 0;
					ena[2] = 0;
					encvx = 0;
					encvy = 1.5f;
					}
				break;
			}
		envx = envx + encvx;
		envy = envy + encvy;

		SHB.SpHitBG( enn ,  enx ,  eny ,  envx ,  envy ,  encvx ,  encvy ,  enlift ,  enbv ,  px ,  py ,  w ,  h ,  bghx ,  bghy );
		enx = SHB.ret_x;
		eny = SHB.ret_y;
		encvx = SHB.ret_cvx;
		encvy = SHB.ret_cvy;
		enlift = SHB.ret_lift;
		enbv = SHB.ret_bv;
		}else{
		DeadZako();
		}
	}

private void TaruA(){
	if (ent == 0){
		switch (Game_WarpJudge.level) {
			case 0:
				enlife = 6;
				break;
			case 1:
				enlife = 12;
				break;
			case 2: case 3:
				enlife = 20;
				break;
			}
		// One placement is special-cased: in stage 7, area 2, an enemy starting in 16-unit tile
		// (46, 11), with the row measured from eny-8, is moved 96 units (six tiles) lower in y.
		if (Game_WarpJudge.stage == 7 && Game_WarpJudge.area == 2 && Mathf.FloorToInt(enx/16) == 46 && Mathf.FloorToInt((eny-8)/16) == 11){
			eny = eny - 96;
			}
		encvx = 0;
		encvy = 0;
		ena[1] = 0;
		// The first state 0 lasts 30 steps instead of the later 120, so it only reaches the
		// closing animation bands and the toggle at 9.
		ena[2] = 30;
		eng = true;
		}
	envx = 0;
	envy = 0;
	if (!endie){
		switch ((int)(ena[1])){
			case 0:
				anit[0] = -1;
				// State 0 frames depend on distance from either end of the count: frame 4 in the
				// first and last three counts, then 3 and 2 in the next bands, and 1 in between.
				if (ena[2] > 117 || 3 >= ena[2]){
					anic = 4;
				}else if (ena[2] > 114 || 6 >= ena[2]){
					anic = 3;
				}else if (ena[2] > 111 || 9 >= ena[2]){
					anic = 2;
				}else{
					anic = 1;
					}
				break;
			case 1:
				// This is the same turning counter as in Mothler, but it is driven by the player's
				// side instead of by encvx.
				if (anit[0] == -1){
					if (Mathf.Sign(myMC.GetPos().x -enx) == 1 && anit[0] < 7){
						anit[0] = 7;
					}else{
						anit[0] = 0;
						}
				}else{
					if (Mathf.Sign(myMC.GetPos().x -enx) == 1 && anit[0] < 7){
						anit[0] = Mathf.Min(anit[0]+1,7);
					}else if (Mathf.Sign(myMC.GetPos().x -enx) == -1 && anit[0] > 0){
						anit[0] = Mathf.Max(anit[0]-1,0);
						}
					}
				if (1 <= anit[0] && anit[0] < 4){
					anic = 0;
					if (Mathf.Sign(myMC.GetPos().x -enx) == 1){
						anic = anic+100;
						}
				}else if (4 <= anit[0] && anit[0] < 7){
					anic = 0;
					if (Mathf.Sign(myMC.GetPos().x -enx) == -1){
						anic = anic+100;
						}
				}else{
					// When fully turned, the count from 80 picks frames 6 to 10 in two-step bands,
					// holds 11 from 66 (the shot) down to 61, and shows 5 after that.
					if (ena[2] > 74){
						anic = 6;
					}else if (ena[2] > 72){
						anic = 7;
					}else if (ena[2] > 70){
						anic = 8;
					}else if (ena[2] > 68){
						anic = 9;
						}
					else if (ena[2] > 66){
						anic = 10;
					}else if (ena[2] > 60){
						anic = 11;
					}else{
						anic = 5;
						}
					}
				break;
			}
		enSR.sprite = Chr[anic%100];
		enSR.flipX = (anic/100)%2 == 1;
		enSR.flipY = (anic/200)%2 == 1;
		enSR.flipX = enSR.flipX ^ Mathf.Sign(myMC.GetPos().x -enx) == -1;
		}
	if (!endie){
		ena[2] = ena[2] - 1;
		switch ((int)(ena[1])){
			case 0:
				// eng starts true and flips to false at 9 of the first cycle. In every later
				// 120-step cycle it is true from 111 down to 10 and false otherwise.
				if (ena[2] == 111 || ena[2] == 9){
					eng = !eng;
					}
				if (ena[2] == 0){
					ena[1] = 1;
					ena[2] = 80;
					}
				break;
			case 1:
				if (ena[2] == 66){
					soundM.sePlay(15, 0.375f * Title_ButtonCtrl.sevol);
					// The shot appears 10 units toward the player. Its second parameter is
					// (1-1)*12 = 0 on the non-negative side and (1+1)*12 = 24 otherwise. Its third
					// is 4.25 on levels 0–1 and 5.25 on 2–3, where a second copy at 3.125 follows.
					enpEB.EnemyBorn(-1, 57, enx + 10*Mathf.Sign(myMC.GetPos().x -enx),eny+2, new GameObject[2], new float[]{2,(-Mathf.Sign(myMC.GetPos().x -enx)+1)*12,Mathf.Floor(Game_WarpJudge.level/2) * 1f + 4.25f});
					if (Game_WarpJudge.level >= 2) {
						enpEB.EnemyBorn(-1, 57, enx + 10*Mathf.Sign(myMC.GetPos().x -enx),eny+2, new GameObject[2], new float[]{2,(-Mathf.Sign(myMC.GetPos().x -enx)+1)*12,Mathf.Floor(Game_WarpJudge.level/2) * 1f + 2.125f});
						}
					}
				// Level 2 and above leave state 1 at 20 instead of 0, which cuts it from 80 to 60
				// steps.
				if (ena[2] == 0 || (Game_WarpJudge.level >= 2 && ena[2] == 20)){
					ena[1] = 0;
					ena[2] = 120;
					}
				break;
			}
		encvy = encvy - 0.25f;
		if (encvy < -4.5f){
			encvy = -4.5f;
		}
		// The flag is true exactly when encvy was 0 before the 0.25 gravity step.
		OffsetLift((encvy == -0.25f) );

		envx = envx + encvx;
		envy = envy + encvy;

		SHB.SpHitBG( enn ,  enx ,  eny ,  envx ,  envy ,  encvx ,  encvy ,  enlift ,  enbv ,  px ,  py ,  w ,  h ,  bghx ,  bghy );
		enx = SHB.ret_x;
		eny = SHB.ret_y;
		encvx = SHB.ret_cvx;
		encvy = SHB.ret_cvy;
		enlift = SHB.ret_lift;
		enbv = SHB.ret_bv;
		}else{
		DeadZako();
		}
	}

private void Fujisan(){
	if (ent == 0){
		switch (Game_WarpJudge.level) {
			case 0:
				enlife = 6;
				break;
			case 1:
				enlife = 36;
				break;
			case 2: case 3:
				enlife = 44;
				break;
			}
		encvx = 0;
		encvy = 0;
		ena[1] = 0;
		ena[2] = 30;
		}
	envx = 0;
	envy = 0;
	if (!endie){
		// The frames rise 0,1,2,3 and fall back 2,1 over the last 15 counts; e.g. ena[2] = 8
		// before the decrement falls in the >6 band and shows frame 3.
		if (ena[2] > 15){
			anic = 0;
		}else if (ena[2] > 12){
			anic = 1;
		}else if (ena[2] > 9){
			anic = 2;
		}else if (ena[2] > 6){
			anic = 3;
		}else if (ena[2] > 3){
			anic = 2;
		}else{
			anic = 1;
			}
		enSR.sprite = Chr[anic%100];
		enSR.flipX = (anic/100)%2 == 1;
		enSR.flipY = (anic/200)%2 == 1;
		}
	if (!endie){
		ena[2] = ena[2] - 1;
		if (ena[2] == 6){
			soundM.sePlay(25, 0.375f * Title_ButtonCtrl.sevol);
			switch (Game_WarpJudge.level) {
				case 0: case 1:
					// Levels 0–1 fire three type-58 shots with second parameter -2, 0, 2. Levels
					// 2–3 loop i over 0..6 but skip 2 and 4, which gives five shots with -3, -2,
					// 0, 2, 3.
					for (int i = 0; i < 3; i++) {
						enpEB.EnemyBorn(-1, 58, enx,eny+4, new GameObject[2], new float[]{1,(i-1)*2,12});
						}
					break;
				case 2: case 3:
					for (int i = 0; i < 7; i++) {
						switch (i) {
							case 2: case 4:
								continue;
							}
						enpEB.EnemyBorn(-1, 58, enx,eny+4, new GameObject[2], new float[]{1,(i-3)*1,12});
						}
					break;
				}
		}else if (ena[2] == 0){
			// The integer Random.Range excludes its upper bound, so the next wait is 75 to 129
			// steps in steps of 6.
			ena[2] = Random.Range(0,10) * 6 + 75;
			}
		encvy = encvy - 0.25f;
		if (encvy < -4.5f){
			encvy = -4.5f;
			}
		OffsetLift((encvy == -0.25f) );

		envx = envx + encvx;
		envy = envy + encvy;

		SHB.SpHitBG( enn ,  enx ,  eny ,  envx ,  envy ,  encvx ,  encvy ,  enlift ,  enbv ,  px ,  py ,  w ,  h ,  bghx ,  bghy );
		enx = SHB.ret_x;
		eny = SHB.ret_y;
		encvx = SHB.ret_cvx;
		encvy = SHB.ret_cvy;
		enlift = SHB.ret_lift;
		enbv = SHB.ret_bv;
	}else{
		DeadZako();
		}
	}

/// <summary>
/// State 0 waits 6 steps, and state 1 jumps at 4.625 and falls under gravity. When the returned
/// encvy is 0, it goes back to state 0, or to state 2 if the player is within 72 units
/// horizontally, where it winds up and fires a ring.
/// </summary>
private void Chinpoppo(){
	if (ent == 0){
		switch (Game_WarpJudge.level) {
			case 0:
				enlife = 6;
				break;
			case 1:
				enlife = 16;
				break;
			case 2: case 3:
				enlife = 24;
				break;
			}
		encvx = 0;
		encvy = 0;
		ena[1] = 0;
		ena[2] = 6;
		}
	envx = 0;
	envy = 0;
	if (!endie){
		switch ((int)(ena[1])){
			case 0:
				if (ena[2] > 4){
					anic = 1;
				}else if (ena[2] > 2){
					anic = 0;
				}else{
					anic = 1;
					}
				break;
			case 1:
				anic = 2;
				break;
			case 2:
				// Above 46, frames 3 and 4 alternate every two counts. Frames 5 to 9 then follow
				// in two-count bands, and 10 is shown from 36, the shot count, onward.
				if (ena[2] > 46){
					if ((ena[2]-47)%4 >= 2){
						anic = 3;
					}else{
						anic = 4;
						}
				}else if (ena[2] > 44){
					anic = 5;
				}else if (ena[2] > 42){
					anic = 6;
				}else if (ena[2] > 40){
					anic = 7;
				}else if (ena[2] > 38){
					anic = 8;
				}else if (ena[2] > 36){
					anic = 9;
				}else{
					anic = 10;
					}
				break;
			}
		enSR.sprite = Chr[anic%100];
		enSR.flipX = (anic/100)%2 == 1;
		enSR.flipY = (anic/200)%2 == 1;
		}
	if (!endie){
		switch ((int)(ena[1])){
			case 0:
				ena[2] = ena[2] - 1;
				if (ena[2] == 0){
					ena[1] = 1;
					ena[2] = 0;
					encvx = 0;
					encvy = 4.625f;
					}
				break;
			case 1:
				// 4.625 / 0.25 = 18.5, so gravity alone never makes encvy exactly 0, and the -4.5
				// cap is nonzero too.
				if (encvy == 0){
					if (Mathf.Abs(myMC.GetPos().x - enx) < 72){
						ena[1] = 2;
						switch (Game_WarpJudge.level) {
							case 0: case 1:
								ena[2] = 96;
								break;
							case 2: case 3:
								ena[2] = 76;
								break;
							}
						encvx = 0;
						encvy = 0;
						// During the wind-up enhitz is 2 and eng is true, and both are cleared on
						// the step the ring fires.
						enhitz = 2;
						eng = true;
					}else{
						ena[1] = 0;
						ena[2] = 6;
						encvx = 0;
						encvy = 0;
						}
					}
				break;
			case 2:
				ena[2] = ena[2] - 1;
				if (ena[2] == 36){
					soundM.sePlay(20, 0.375f * Title_ButtonCtrl.sevol);
					// Twelve type-61 enemies are spawned with first parameter 0, 4, …, 44 and
					// second parameter 6.25.
					for (int i = 0; i < 12; i++) {
						enpEB.EnemyBorn(-1, 61, enx,eny-4, new GameObject[2], new float[]{i*4,6.25f});
						}
					enhitz = 0;
					eng = false;
					}
				// Levels 2 and 3 end their 76-step state at 20, after 56 steps, while levels 0–1
				// run the full 96. Either way the enemy jumps again straight away instead of
				// passing through state 0.
				if (ena[2] == 0 || (Game_WarpJudge.level >= 2 && ena[2] == 20)){
					ena[1] = 1;
					ena[2] = 0;
					encvx = 0;
					encvy = 4.625f;
					}
				break;
			}
		encvy = encvy - 0.25f;
		if (encvy < -4.5f){
			encvy = -4.5f;
		}
		OffsetLift((encvy == -0.25f) );

		envx = envx + encvx;
		envy = envy + encvy;

		SHB.SpHitBG( enn ,  enx ,  eny ,  envx ,  envy ,  encvx ,  encvy ,  enlift ,  enbv ,  px ,  py ,  w ,  h ,  bghx ,  bghy );
		enx = SHB.ret_x;
		eny = SHB.ret_y;
		encvx = SHB.ret_cvx;
		encvy = SHB.ret_cvy;
		enlift = SHB.ret_lift;
		enbv = SHB.ret_bv;
		}else{
		DeadZako();
		}
	}

/// <summary>
/// It does not call SpHitBG and has no gravity; the displacement is added straight to enx/eny.
/// </summary>
private void Hossyu(){
	if (ent == 0){
		switch (Game_WarpJudge.level) {
			case 0:
				enlife = 20;
				break;
			case 1:
				enlife = 60;
				break;
			case 2: case 3:
				enlife = 100;
				break;
			}
		encvx = 0;
		encvy = -0.375f;
		ena[1] = 0;
		ena[2] = 96;
		}
	envx = 0;
	envy = 0;
	if (!endie){
		// anit[0] counts 0..11, and /6 alternates frames 0 and 1 every six steps.
		anit[0] = (anit[0]+1)%12;
		anic = (anit[0]/6);
		enSR.sprite = Chr[anic%100];
		enSR.flipX = (anic/100)%2 == 1;
		enSR.flipY = (anic/200)%2 == 1;
		}
	if (!endie){
		// The vertical speed ramps by 1/128 per step for 96 steps each way: from -0.375 it reaches
		// -0.375 + 96/128 = 0.375, then comes back, so one full cycle takes 192 steps.
		ena[2] = ena[2] - 1;
		switch ((int)(ena[1])){
			case 0:
				encvy = encvy + 0.0078125f;
				if (ena[2] == 0){
					ena[1] = 1;
					ena[2] = 96;
					}
				break;
			case 1:
				encvy = encvy - 0.0078125f;
				if (ena[2] == 0){
					ena[1] = 0;
					ena[2] = 96;
					}
				break;
			}
		envx = envx + encvx;
		envy = envy + encvy;
		enx = enx + envx;
		eny = eny + envy;
		}else{
		DeadZako();
		}
	}

/// <summary>
/// State 0 walks toward the player. State 1 stands, faces the player and fires one aimed shot at
/// count 56, and m holds that aim.
/// </summary>
private void Kawaisosu(){
	int m = 0;
	if (ent == 0){
		switch (Game_WarpJudge.level) {
			case 0:
				enlife = 6;
				break;
			case 1:
				enlife = 16;
				break;
			case 2: case 3:
				enlife = 24;
				break;
			}
		switch (Game_WarpJudge.level) {
			case 0: case 1:
				// Walk speed is 1 on levels 0–1 and 1.5 on levels 2–3. It is aimed only here and
				// when walking resumes, never mid-walk.
				encvx = Mathf.Sign(myMC.GetPos().x -enx)*1;
				break;
			case 2: case 3:
				encvx = Mathf.Sign(myMC.GetPos().x -enx)*1.5f;
				break;
			}
		encvy = 0;
		ena[1] = 0;
		ena[2] = 45;
		}
	envx = 0;
	envy = 0;
	if (!endie){
		switch ((int)(ena[1])){
			case 0:
				if (anit[0] == -1){
					if (encvx >= 0 && anit[0] < 7){
						anit[0] = 7;
					}else{
						anit[0] = 0;
						}
				}else{
					if (encvx >= 0 && anit[0] < 7){
						anit[0] = Mathf.Min(anit[0]+1,7);
					}else if (encvx < 0 && anit[0] > 0){
						anit[0] = Mathf.Max(anit[0]-1,0);
						}
					}
				anit[1] = (anit[1]+1)%12;
				if (1 <= anit[0] && anit[0] < 4){
					anic = 0;
					if (encvx >= 0){
						anic = anic+100;
						}
				}else if (4 <= anit[0] && anit[0] < 7){
					anic = 0;
					if (encvx < 0){
						anic = anic+100;
						}
				}else{
					if (anit[1] < 6){
						anic = (anit[1]/3)+1;
					}else{
						anic = (int)((11 - anit[1])/3)+2;
						}
					}
				break;
			case 1:
				// Setting anit to -1 makes the walk animation snap to the current direction when
				// state 0 resumes, instead of turning gradually.
				anit[0] = -1;
				anit[1] = -1;
				if (ena[2] > 64){
					anic = 4;
				}else if (ena[2] > 62){
					anic = 5;
				}else if (ena[2] > 60){
					anic = 6;
				}else if (ena[2] > 58){
					anic = 7;
				}else if (ena[2] > 56){
					anic = 8;
				}else if (ena[2] > 50){
					anic = 9;
				}else{
					anic = 2;
					}
				break;
			}
		enSR.sprite = Chr[anic%100];
		enSR.flipX = (anic/100)%2 == 1;
		enSR.flipY = (anic/200)%2 == 1;
		// While walking the sprite follows encvx; while standing it faces the player.
		switch ((int)(ena[1])){
			case 0:
				enSR.flipX = enSR.flipX ^ encvx < 0;
				break;
			case 1:
				enSR.flipX = enSR.flipX ^ Mathf.Sign(myMC.GetPos().x -enx) == -1;
				break;
			}
		}
	if (!endie){
		ena[2] = ena[2] - 1;
		switch ((int)(ena[1])){
			case 0:
				if (ena[2] == 0){
					ena[1] = 1;
					switch (Game_WarpJudge.level) {
						case 0: case 1:
							ena[2] = 76;
							break;
						case 2: case 3:
							ena[2] = 70;
							break;
						}
					encvx = 0;
					encvy = 0;
					}
				break;
			case 1:
				if (ena[2] == 56){
					soundM.sePlay(41, 0.375f * Title_ButtonCtrl.sevol);
					// atan2/π*24 maps the direction to the player, aimed 2 units below their y,
					// onto 48 steps of 7.5 degrees. Negatives get +48, so m runs 0..47; e.g. a
					// player at 45 degrees down-left gives round(-0.75*24) = -18, which is stored
					// as 30.
					m = Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y-2-eny, myMC.GetPos().x-enx) / Mathf.PI * 24);
					if (m < 0){
						m += 48;
						}
					// The third parameter is the speed: 3 on levels 0–1 and 3.75 on levels 2–3.
					enpEB.EnemyBorn(-1, 57, enx + 10*Mathf.Sign(myMC.GetPos().x -enx),eny, new GameObject[2], new float[]{3,m,Mathf.Floor(Game_WarpJudge.level/2) * 0.75f + 3});
				}else if (ena[2] == 0 || (Game_WarpJudge.level >= 2 && ena[2] == 15)){
					ena[1] = 0;
					switch (Game_WarpJudge.level) {
						case 0: case 1:
							ena[2] = Random.Range(0,10) * 6 + 90;
							break;
						case 2: case 3:
							ena[2] = Random.Range(0,10) * 6 + 75;
							break;
						}
					switch (Game_WarpJudge.level) {
						case 0: case 1:
							encvx = Mathf.Sign(myMC.GetPos().x -enx)*1;
							break;
						case 2: case 3:
							encvx = Mathf.Sign(myMC.GetPos().x -enx)*1.5f;
							break;
						}
					encvy = 0;
					}
				break;
			}
		encvy = encvy - 0.25f;
		if (encvy < -4.5f){
			encvy = -4.5f;
		}
		OffsetLift((encvy == -0.25f));

		envx = envx + encvx;
		envy = envy + encvy;

		SHB.SpHitBG( enn ,  enx ,  eny ,  envx ,  envy ,  encvx ,  encvy ,  enlift ,  enbv ,  px ,  py ,  w ,  h ,  bghx ,  bghy );
		enx = SHB.ret_x;
		eny = SHB.ret_y;
		encvx = SHB.ret_cvx;
		encvy = SHB.ret_cvy;
		enlift = SHB.ret_lift;
		enbv = SHB.ret_bv;
		}else{
		DeadZako();
		}
	}

/// <summary>
/// ena[1] cycles through phases 0, 1 (12 counts), 2 and 3 (12 counts). Phase ends are tested with
/// &lt;= 0, and enBC is enabled from count 6 of phase 1 to count 6 of phase 3. There is no enlife
/// setup.
/// </summary>
private void Burner(){
	if (ent == 0){
		encvx = 0;
		encvy = 0;
		// Random.Range(0,2) is 0 or 1, so the start phase is 0 or 2. Start counts are 9k+1: 1..181
		// or 1..127 in phase 0, and 1..91 or 1..181 in phase 2, by level.
		ena[1] = Random.Range(0,2) * 2;
		switch ((int)(ena[1])){
			case 0:
				switch (Game_WarpJudge.level) {
					case 0: case 1:
						ena[2] = Random.Range(0,21) * 9 + 1;
						break;
					case 2: case 3:
						ena[2] = Random.Range(0,15) * 9 + 1;
						break;
					}
				enBC.enabled = false;
				break;
			case 2:
				// This sound choice is repeated when phase 0 ends, so a burner starting in phase 2
				// also plays it.
				if (Game_WarpJudge.stage == 4){
					soundM.sePlay(20, 0.375f * Title_ButtonCtrl.sevol);
				}else if (Game_WarpJudge.stage == 5){
					soundM.sePlay(42, 0.375f * Title_ButtonCtrl.sevol);
				}else{
					soundM.sePlay(35, 0.375f * Title_ButtonCtrl.sevol);
					}
				switch (Game_WarpJudge.level) {
					case 0: case 1:
						ena[2] = Random.Range(0,11) * 9 + 1;
						break;
					case 2: case 3:
						ena[2] = Random.Range(0,21) * 9 + 1;
						break;
					}
				enBC.enabled = true;
				break;
			}
		// ena[0] selects the mirroring: 3 mirrors horizontally and 1 mirrors vertically.
		enSR.flipX = ena[0] == 3;
		enSR.flipY = ena[0] == 1;
		}
	envx = 0;
	envy = 0;
	// Stages 4 and 5 use frames 0–12, looping 4–7 in phase 2, and other stages use frames 0–6. The
	// sprite is set outside the endie check.
	if (Game_WarpJudge.stage == 4 || Game_WarpJudge.stage == 5){
		switch ((int)(ena[1])){
			case 0:
				anic = 12;
				break;
			case 1:
				// (ena[2]-1)/3 maps counts 12..1 to 3..0, so phase 1 shows frames 0 to 3 in order;
				// e.g. count 5 gives 4/3 = 1, which is frame 2.
				anic = 3-((int)(ena[2])-1)/3;
				break;
			case 2:
				// Frames 4 to 7 advance every 3 counts: count 900 gives 899/3 = 299, 299 % 4 = 3,
				// frame 4, and count 897 gives frame 5.
				anic = 7-(((int)(ena[2])-1)/3)%4;
				break;
			case 3:
				anic = 11-((int)(ena[2])-1)/3;
				break;
			}
	}else{
		switch ((int)(ena[1])){
			case 0:
				anic = 6;
				break;
			case 1:
				anic = 3-((int)(ena[2])-1)/3;
				break;
			case 2:
				// Frame 4 is shown for the three counts after 900 and the last three counts; frame
				// 5 is shown in between.
				if (ena[2] > 897 || 3 >= ena[2]){
					anic = 4;
				}else{
					anic = 5;
					}
				break;
			case 3:
				anic = ((int)(ena[2])-1)/3;
				break;
			}
		}
	enSR.sprite = Chr[anic];
	if (!endie){
		ena[2] = ena[2] - 1;
		switch ((int)(ena[1])){
			case 0:
				// The 900 written on entering phase 0 is replaced at 897 by 132..177, or 87..123
				// on levels 2–3. Start counts from setup are at most 181, so they never hit 897.
				if (ena[2] == 897){
					switch (Game_WarpJudge.level) {
						case 0: case 1:
							ena[2] = Random.Range(15,21) * 9 - 3;
							break;
						case 2: case 3:
							ena[2] = Random.Range(10,15) * 9 - 3;
							break;
						}
					}
				if (ena[2] <= 0){
					if (Game_WarpJudge.stage == 4){
						soundM.sePlay(20, 0.375f * Title_ButtonCtrl.sevol);
					}else if (Game_WarpJudge.stage == 5){
						soundM.sePlay(42, 0.375f * Title_ButtonCtrl.sevol);
					}else{
						soundM.sePlay(35, 0.375f * Title_ButtonCtrl.sevol);
						}
					ena[1] = 1;
					ena[2] = 12;
					}
				break;
			case 1:
				if (ena[2] == 6){
					enBC.enabled = true;
					}
				if (ena[2] <= 0){
					ena[1] = 2;
					ena[2] = 900;
					}
				break;
			case 2:
				// Phase 2 likewise becomes 93 or 189 counts after its three opening counts.
				if (ena[2] == 897){
					switch (Game_WarpJudge.level) {
						case 0: case 1:
							ena[2] = 93;
							break;
						case 2: case 3:
							ena[2] = 189;
							break;
						}
					}
				if (ena[2] <= 0){
					ena[1] = 3;
					ena[2] = 12;
					}
				break;
			case 3:
				if (ena[2] == 6){
					enBC.enabled = false;
					}
				if (ena[2] <= 0){
					ena[1] = 0;
					ena[2] = 900;
					}
				break;
			}
	}else{
		DestroyEnemy(false);
		}
	}

}
