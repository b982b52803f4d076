/*
 * Simulates one player character each frame: Update reads this player's row of Game_GetButton.btn,
 * runs buffered jumps, attacks and their cancels, crouching, ladders, gravity, lake, damage and
 * lift effects, then hands the proposed motion to a Game_SpHitBG instance and adopts the position
 * and velocities it returns before choosing a sprite code. SetChara builds every character's
 * sprite table into the static b_Chr on first use, then sets movement constants, attack timings,
 * level-scaled gauge costs and collider and probe geometry for the character in
 * Game_WarpJudge.mychara[myid]. ResetStatus must run before the first Update, because only it
 * resolves mySR, SHB and the scene managers, and it needs myid set through SetID beforehand.
 * Simulation advances only while Game_WarpJudge.gamef is 1 and pausef is false. State is shared
 * with other scripts through static fields of Game_WarpJudge, Game_FieldScrl, Game_StageInit and
 * Game_EnemyBorn and through the getter and setter pairs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Game_MyCtrl : MonoBehaviour {
	/// <summary>
	/// Set per character by SetChara. The take-off speed is pfjh * pffd; for character 0 that is 26
	/// * 0.25 = 6.5 units per frame. With gravity removing 0.25 each frame, a held jump rises for
	/// 26 frames, about 81 units in open air.
	/// </summary>
	float pfjh;						//ジャンプ値
	/// <summary>
	/// Gravity step per frame, 0.25 for every character. Falling speed is capped at -20 * pffd =
	/// -5, or at -10 * pffd = -2.5 while mylake is nonzero. Character 3's second jump is a fixed 15
	/// * pffd = 3.75.
	/// </summary>
	float pffd;						//落下加速値
	/// <summary>
	/// Top running speed. pfrd, the step added or removed each frame, is always pfrs / 16, so from
	/// rest a character reaches full speed in 16 frames (character 0: 3 / 0.1875). In a lake both
	/// values are scaled by 5/8.
	/// </summary>
	float pfrs;						//走行速度
	float pfrd;						//走行減速値
	/// <summary>
	/// Row myatn - 1 holds two frame numbers of that attack. Column 0 is the frame on which it
	/// fires and charges the gauge, and column 1 is the frame on which myatn returns to 0. SetChara
	/// replaces this zero table with a 4x2 table per character.
	/// </summary>
	int [ , ] pfshott = new int [ 4 , 2 ];	//攻撃時間 ( 攻撃動作 , タイミング )

	/// <summary>
	/// Player index, 0 or 1, set through SetID. It selects the row of Game_GetButton.btn and of the
	/// Game_WarpJudge arrays, picks sprite table myid * 4 + character, and is sent to SHB as -myid
	/// - 1. Only player 0 starts the miss sequence; player 1's object is destroyed when its
	/// character becomes -1.
	/// </summary>
	int myid;						//ID
	/// <summary>
	/// 0 when idle, 1 for the normal attack, 2 to 4 for the three specials. Special number n costs
	/// Game_WarpJudge.myskillm[myid, n - 2], charged once on its fire frame.
	/// </summary>
	int myatn;						//攻撃番号
	/// <summary>
	/// Aim of an attack, used by character 1 and by character 0's attack 4. Buttons 0 and 1 act as
	/// up and down, 2 and 3 as left and right. From the held keys it becomes 1 for up alone, 3 for
	/// up with a side, 4 for down with a side and 0 otherwise. Character 0's attack 4 instead
	/// counts it from 0 to 3 while charging.
	/// </summary>
	int myath;						//攻撃方向
	/// <summary>
	/// Frames elapsed in the current attack. It is compared against the pfshott rows to fire, end,
	/// allow cancels and pick animation frames.
	/// </summary>
	int myatt;						//攻撃時間
	/// <summary>
	/// Wraps from 15 back to 0 each time an attack ends. Every spawned shot receives myid * 16 +
	/// myatid as its first float, so that value stays within 0 to 31 and never overlaps between the
	/// two players.
	/// </summary>
	int myatid;						//攻撃ID
	/// <summary>
	/// Damage kind, written from outside through SetDamageNum. Any positive value blocks jumping,
	/// attacks, turning, running and crouching. Values 1 to 4 and 5 to 8 push the body in opposite
	/// directions on levels 1 to 3, and the damage sprite is 23 + mydamn - 1.
	/// </summary>
	int mydamn;						//被ダメージ中
	/// <summary>
	/// Counts down once per frame while positive. Meanwhile it holds mycvx at 0 for damaged states,
	/// and it clears mydamn when it reaches 0.
	/// </summary>
	int mydamt;						//被ダメージ時間
	/// <summary>
	/// Invincibility frames. They count down only after mydamt has run out, making the sprite
	/// flash. Some attacks raise the value to at least 2 or 18 through Mathf.Max, so an existing
	/// longer value is never shortened.
	/// </summary>
	int mymutd;						//無敵時間
	/// <summary>
	/// 0 while alive. 1, 2 and 3 select three death motions handled at the top of Update. 3 is also
	/// where player 0 ends up once a fall in death 1 or 2 has finished.
	/// </summary>
	int mydie;						//死亡
	/// <summary>
	/// 0 on the ground, 1 airborne, 2 holding a ladder. State 2 skips gravity, running and the air
	/// animation.
	/// </summary>
	int myj;						//ジャンプ中
	/// <summary>
	/// Input buffers counted in frames. Entries 0 to 2 follow buttons 4 to 6 (jump, attack,
	/// special), and entries 3 and 4 follow buttons 0 and 1 (up and down, used only to grab a
	/// ladder). A press holds its entry for 6 frames on level 0, 3 on level 1 and 1 otherwise, so
	/// an early press still counts.
	/// </summary>
	int [ ] btn_hojoc = new int [ 5 ];			//ボタン
	/// <summary>
	/// Grace frames for jumping after leaving the ground. While myj is 0 it is refilled to 6 on
	/// level 0 or 3 on level 1, and once off the ground it counts down. On other levels it is not
	/// refilled.
	/// </summary>
	int myj_hojoc;	//着地判定制時間
	/// <summary>
	/// Double jump still available. Only character 3 can spend it; landing on a lift or grabbing a
	/// ladder restores it.
	/// </summary>
	bool mydj;						//ダブルジャンプ可能
	bool mys;						//しゃがみ中
	/// <summary>
	/// Ladder step timer. A positive value counts down while climbing and a negative value counts
	/// up while descending. Each unit moves the body one unit, so ±16 crosses one 16-unit tile.
	/// </summary>
	int myladt;						//はしご時間

	/// <summary>
	/// Entry state set by ResetStatus when joinf is true. While set, jump, attack, turning and
	/// running are ignored and gravity is a flat 0.25 per frame. Only the lift branch of Update
	/// clears it.
	/// </summary>
	bool myjoin;					//参戦中
	/// <summary>
	/// Lake band measured at the collider centre: 0 outside, 1 within 16 units below
	/// Game_StageInit.lakeh, 2 deeper. It is computed after the movement code, so jump, run and
	/// gravity use the previous frame's value.
	/// </summary>
	int mylake;						//溶溶
	/// <summary>
	/// Conveyor push written by other code through SetConveyor. Update adds myconv * 1.25 to this
	/// frame's displacement and then zeroes it, so the value must be set again on every frame it
	/// applies.
	/// </summary>
	int myconv;						//コンベア
	/// <summary>
	/// Ladder flags written through SetLadder. Any of bits 0x03 lets a buffered up press grab the
	/// ladder, and bit 0x04 lets a buffered down press grab it. The 0x03 bits also choose between
	/// the two ladder sprite tables.
	/// </summary>
	int mylad;						//はしご
	/// <summary>
	/// Facing, 1 or -1. It gives the sign of horizontal spawn offsets, death drift and knockback,
	/// and flips the sprite.
	/// </summary>
	int myh;						//キャラ向き
	/// <summary>
	/// World position. The transform is derived from it each frame as round((myx - scrx - 200) * 2)
	/// * 0.005, so positions snap to steps of 0.005. Example: myx - scrx = 300.3 gives round(200.6)
	/// = 201, which is 1.005.
	/// </summary>
	float myx;						//X座標
	float myy;						//Y座標
	/// <summary>
	/// Displacement for this frame only. It is zeroed at the start of each simulated frame and then
	/// built from conveyor, lift movement, mycvx/mycvy and knockback before being handed to SHB.
	/// </summary>
	float myvx;						//X座標差分
	float myvy;						//Y座標差分
	/// <summary>
	/// Velocity that persists between frames. Running, gravity, jumps, ladders and attacks change
	/// it, and SHB may replace it through ret_cvx and ret_cvy.
	/// </summary>
	float mycvx;					//移動差分（X軸）
	float mycvy;					//移動差分（Y軸）
	/// <summary>
	/// Animation counters. [0] is idle frames left before idle sprite 1 (starts at 600). [1] is
	/// turn progress, moving toward 0 when myh is -1 and toward 7 when it is 1. [2] is the walk
	/// cycle, 0 to 23. [3] is the jump pose timer. [4] and [5] are short timers that show pose 14
	/// while positive. -1 marks an inactive counter.
	/// </summary>
	int [ ] anit = new int [ ] { 600 , 0 , -1 , -1 , -1 , -1 };	//アニメーション時間
	/// <summary>
	/// Offsets of nine probe points relative to myx and myy, passed to SHB for background
	/// collision. SetChara fills and insets them. Crouching lowers entries 2, 3, 5 and 7 by 12, and
	/// standing up restores them.
	/// </summary>
	float [ ] bghx = new float [ 9 ];				//背景のX座標の判定
	float [ ] bghy = new float [ 9 ];				//背景のY座標の判定
	/// <summary>
	/// Lift currently carrying the player. While it is non-null, its Game_EnemyCtrl.GetVec movement
	/// is added each frame. Jumps and ladder grabs clear it, and SHB returns the new value.
	/// </summary>
	GameObject mylift;				//リフトとしてのオブジェクト
	/// <summary>
	/// Passed to SHB and overwritten from SHB.ret_bv each frame; Update does nothing else with it.
	/// </summary>
	bool mybv;
	/// <summary>
	/// Sprite code. anic % 100 indexes Chr, an odd hundreds digit mirrors horizontally, and an odd
	/// anic / 200 mirrors vertically, all before the facing flip. Example: 122 draws Chr[22]
	/// mirrored.
	/// </summary>
	int anic;						//キャラナンバー
	/// <summary>
	/// Collider offset and size. SetChara and the crouch code rebuild them, and they are read back
	/// from the BoxCollider2D at the start of each simulated frame.
	/// </summary>
	float px;						//コライダーのX位置
	float py;						//コライダーのY位置
	float w;						//コライダーの横幅
	float h;						//コライダーの高さ
	/// <summary>
	/// Sprites of the current character, copied from b_Chr; 77 is the largest table SetChara
	/// builds.
	/// </summary>
	Sprite [ ] Chr = new Sprite [ 77 ];			//キャラ
	/// <summary>
	/// Shared by all instances and filled once. Entries 0 to 3 hold player 0's four characters and
	/// entries 4 to 7 hold player 1's, so a player's table is b_Chr[myid * 4 + character].
	/// </summary>
	public static List < Sprite [ ] > b_Chr = new List < Sprite [ ] > ( 8 );	//全キャラ
	/// <summary>
	/// Collision helper created by ResetStatus. Each SpHitBG call leaves its results in the ret_
	/// fields, which Update copies back at once.
	/// </summary>
	Game_SpHitBG SHB;				//背景当たり判定プログラム
	SpriteRenderer mySR;
	BoxCollider2D myBC;

	/// <summary>
	/// Scene components found by name in ResetStatus; Update and SetChara assume they are present.
	/// </summary>
	Game_EnemyBorn enpEB;
	Game_WarpJudge bgWJ;
	SoundManager soundM;

	// Update is called once per frame
	void Update () {
		// 1 while crouched during the normal attack, lowering the spawn point by 12 units;
		// otherwise 0.
		int squat;

		squat = 0;

		// Game_WarpJudge.gamef 0 freezes the player on sprite 0, unflipped and fully opaque, and
		// sets the turn counter to match myh.
		if ( Game_WarpJudge.gamef == 0 ) {
			if ( myh == 1 ) {
				anit [ 1 ] = 7;
			} else {
				anit [ 1 ] = 0;
			}

			mySR.sprite = Chr [ 0 ];
			mySR.flipX = false;
			mySR.flipY = false;
			mySR.color = new Color ( 1 , 1 , 1 , 1 );
		} else {
			// Only gamef 1 simulates; any other nonzero value leaves the object untouched.
			if ( Game_WarpJudge.gamef == 1 ) {

				/* 落下時当たり判定 */
				px = this.GetComponent < BoxCollider2D > ( ) . offset . x;
				// The collider is read back on every simulated frame, even while paused, so
				// resizes made by crouching or by SetChara carry into px, py, w and h. Those
				// values feed the collision call and the spawn points.
				py = this.GetComponent < BoxCollider2D > ( ) . offset . y;
				w = this.GetComponent < BoxCollider2D > ( ) . size . x;
				h = this.GetComponent < BoxCollider2D > ( ) . size . y;

				/* 初期化 */
				myvx = 0;
				// myvx and myvy are rebuilt from zero each frame, while mycvx and mycvy carry
				// over.
				myvy = 0;
				/* ポーズしているかどうか */
				if ( ! Game_WarpJudge.pausef ) {
					// Death sequence: normal control is skipped entirely and the body moves
					// without collision.
					if ( mydie != 0 ) {
						// mycvx 0 marks the first death frame. Each case then makes mycvx nonzero
						// for myh of ±1, even through the tiny 1/128 drift of cases 2 and 3, so
						// this setup runs only once. Case 1 launches upward at 6, case 2 sinks at
						// 1 per frame, and case 3 hides the sprite with alpha 0.
						if ( mycvx == 0 ) {

							/* 死んだら座標移動 */
							switch ( mydie ) {
							case 1:
								mycvx = -myh * 2.0F;
								mycvy = 6;
								mySR.color = new Color ( 1 , 1 , 1 , 1 );
								break;
							case 2:
								mycvx = -myh * 1F / 128F;
								mycvy = -1;
								mySR.color = new Color ( 1 , 1 , 1 , 1 );
								break;
							case 3:
								mycvx = -myh * 1F / 128F;
								mycvy = 0;
								mySR.color = new Color ( 1 , 1 , 1 , 0 );
								break;
							}

							// Only player 0's death stops the music and raises
							// Game_WarpJudge.missf with a count of 180. Player 1 reacts to that
							// flag further down by entering death 1 itself.
							if ( myid == 0 ) {
								soundM . bgmStop ( );
								Game_WarpJudge.missf = true;
								Game_WarpJudge.missc = 180;
							}
						}

						switch ( mydie ) {
						case 1:
							// Tumble pose for death 1. Each frame mycvy drops by 0.25, so -(mycvy
							// / 0.25) + 24 rises by 1, and dividing by 3 advances one of eight
							// poses every 3 frames. At launch, mycvy 6 gives 0, pose 0. Twelve
							// frames later, mycvy 3 gives 12 / 3 = 4, the vertically flipped pose.
							switch ( ( int ) ( ( - ( mycvy / 0.25F ) ) + 24F ) / 3 % 8 ) {
							case 0:
								mySR.sprite = Chr [ 33 ];
								mySR.flipX = ( myh == -1 );
								mySR.flipY = false;
								break;
							case 1:
								mySR.sprite = Chr [ 34 ];
								mySR.flipX = ( myh != -1 );
								mySR.flipY = false;
								break;
							case 2:
								mySR.sprite = Chr [ 35 ];
								mySR.flipX = ( myh != -1 );
								mySR.flipY = false;
								break;
							case 3:
								mySR.sprite = Chr [ 34 ];
								mySR.flipX = ( myh != -1 );
								mySR.flipY = true;
								break;
							case 4:
								mySR.sprite = Chr [ 33 ];
								mySR.flipX = ( myh == -1 );
								mySR.flipY = true;
								break;
							case 5:
								mySR.sprite = Chr [ 34 ];
								mySR.flipX = ( myh == -1 );
								mySR.flipY = true;
								break;
							case 6:
								mySR.sprite = Chr [ 35 ];
								mySR.flipX = ( myh == -1 );
								mySR.flipY = false;
								break;
							case 7:
								mySR.sprite = Chr [ 34 ];
								mySR.flipX = ( myh == -1 );
								mySR.flipY = false;
								break;
							}
							break;
						case 2:
						case 3:
							mySR.sprite = Chr [ 33 ];
							mySR.flipX = ( myh == -1 );
							mySR.flipY = false;
							break;
						}

						// Only death 1 has gravity; deaths 2 and 3 drift at constant speed.
						if ( mydie == 1 ) {
							mycvy -= 0.25F;
						}
						myvx += mycvx;
						myvy += mycvy;
						myx += myvx;
						myy += myvy;
						// Same world-to-screen mapping as the living path, but without SHB, so the
						// body passes through the stage.
						this.transform . position = new Vector3 ( Mathf . Round ( ( myx - Game_FieldScrl . scrx - 200 ) * 2 ) * 0.005F , Mathf . Round ( ( myy - Game_FieldScrl . scry - 120 ) * 2 ) * 0.005F , 0 );
						// Spawns kind 70 at the collider centre on every sixth frame of death 1.
						// The +480 keeps the integer operand positive, because C# % keeps the
						// dividend's sign. On the first frame mycvy is already 5.75, giving 23 +
						// 480 = 503 and 503 % 6 = 5, so the first spawn happens at once.
						if ( mydie == 1 && ( ( ( int ) ( mycvy / 0.25F ) + 480 ) % 6 ) == 5 ) {
							enpEB . EnemyBorn ( -1 , 70 , myx + px , myy + py , new GameObject [ 2 ] , new float [ 3 ] );
						}

						// Death ends when death 1 falls below the screen bottom (myy - scry ≤ 0),
						// when death 2 sinks 32 units under it, or at once for player 1 in death
						// 3. Player 0 then stays in death 3. Player 1's slot is cleared, its life
						// refilled and its skill zeroed, and SetChara then destroys this object
						// because its character is -1.
						if ( ( mydie == 1 && myy - Game_FieldScrl . scry <= 0 ) || ( mydie == 2 && myy - Game_FieldScrl . scry < -32 ) || ( mydie == 3 && myid == 1 ) ) {
							if ( myid == 0 ) {
								mydie = 3;
							} else {
								Game_WarpJudge . mychara [ 1 ] = -1;
								Game_WarpJudge . mylife [ 1 ] = Game_WarpJudge . mylifem [ 1 ];
								Game_WarpJudge . myskill [ 1 ] = 0;
								SetChara ( );
							}
						}
					} else {
						// Ground frames refill the jump grace counter, and frames off the ground
						// drain it.
						if ( myj == 0 ) {
							switch ( Game_WarpJudge . level ) {
							case 0:
								myj_hojoc = 6;
								break;
							case 1:
								myj_hojoc = 3;
								break;
							}
						} else {
							if ( myj_hojoc > 0 ) {
								myj_hojoc -= 1;
							}
						}
						// Press buffers: each entry first drops by one, then a fresh press from
						// btn[myid, 1, n] refills it. On level 0 a press is honoured on its own
						// frame and the 5 that follow; on levels 2 and up only on its own frame.
						// The btn[myid, 0, n] entries are what the rest of Update reads as the
						// current button state.
						for ( int a = 0 ; a <= 2 ; a ++ ) {
							if ( btn_hojoc [ a ] > 0 ) {
								btn_hojoc [ a ] -= 1;
							}
							if ( Game_GetButton . btn [myid , 1 , 4 + a] ) {
								switch ( Game_WarpJudge . level ) {
								case 0:
									btn_hojoc [ a ] = 6;
									break;
								case 1:
									btn_hojoc [ a ] = 3;
									break;
								default:
									btn_hojoc [ a ] = 1;
									break;
								}
							}
						}
						// Entries 3 and 4 buffer the up and down buttons; only the ladder grab
						// consumes them.
						if ( btn_hojoc [ 3 ] > 0 ) {
							btn_hojoc [ 3 ] -= 1;
						}
						if ( Game_GetButton . btn [myid , 1 , 0] ) {
							switch ( Game_WarpJudge . level ) {
							case 0:
								btn_hojoc [ 3 ] = 6;
								break;
							case 1:
								btn_hojoc [ 3 ] = 3;
								break;
							default:
								btn_hojoc [ 3 ] = 1;
								break;
							}
						}
						if ( btn_hojoc [ 4 ] > 0 ) {
							btn_hojoc [ 4 ] -= 1;
						}
						if ( Game_GetButton . btn [myid , 1 , 1] ) {
							switch ( Game_WarpJudge . level ) {
							case 0:
								btn_hojoc [ 4 ] = 6;
								break;
							case 1:
								btn_hojoc [ 4 ] = 3;
								break;
							default:
								btn_hojoc [ 4 ] = 1;
								break;
							}
						}

						/* ジャンプ */
						if ( btn_hojoc [ 0 ] > 0 && myatn < 2 && mydamn <= 0 && ! myjoin ) {
							// A jump starts from the ground, or within the grace frames after
							// leaving it. Character 3 alone can also jump a second time while
							// airborne and not on a ladder. Jumping is refused during attacks 2 to
							// 4, during damage and in the entry state.
							if ( ( myj == 0 ) || ( Game_WarpJudge . mychara [myid] == 3 && mydj && myj != 2 ) || ( myj_hojoc > 0 ) ) {
								anit [ 3 ] = 6;
								if(	Game_WarpJudge . mychara [myid] == 1 ){
									soundM . sePlay ( 11 , 0.375F * Title_ButtonCtrl . sevol );
								}else{
									soundM . sePlay ( 7 , 0.375F * Title_ButtonCtrl . sevol );
								}

								// Off the ground with the grace frames gone, the only possible
								// case is character 3's double jump: a fixed 15 * pffd = 3.75 that
								// spends mydj. Otherwise the character's pfjh * pffd applies. Both
								// add pffd / 0.5 = 0.5 in a lake.
								if ( myj != 0 && myj_hojoc <= 0 ) {
									mydj = false;
									mycvy = 15F * pffd;
									if ( mylake != 0 ) {
										mycvy += pffd / 0.5F;
									}
								} else {
									mycvy = pfjh * pffd;
									if ( mylake != 0 ) {
										mycvy += pffd / 0.5F;
									}
								}
								// Leaving the ground detaches the lift, drops ladder timing and
								// empties the buffer, so one press cannot start a second jump.
								myj = 1;
								myj_hojoc = 0;
								myladt = 0;
								mylift = null;
								btn_hojoc [ 0 ] = 0;
							} else if( myj == 2 ) {
								anit [ 3 ] = 6;
								if(	Game_WarpJudge . mychara [myid] == 1 ){
									soundM . sePlay ( 11 , 0.375F * Title_ButtonCtrl . sevol );
								}else{
									soundM . sePlay ( 7 , 0.375F * Title_ButtonCtrl . sevol );
								}
								mycvy = 0;
								myj = 1;
								myj_hojoc = 0;
								myladt = 0;
								mylift = null;
								btn_hojoc [ 0 ] = 0;
							}
						}

						/* ジャンプ低空本体 */
						if ( ( ! Game_GetButton . btn [myid , 0 , 4] ) && myj != 2 && mycvy > 0 && mydamn <= 0 ) {
							// Short hop: while rising with the jump button up, an extra 3 * pffd
							// is removed each frame (1.5 * pffd in a lake). Together with normal
							// gravity that is 1.0 per frame instead of 0.25, so character 0
							// releasing at once stops rising after about 7 frames instead of 26.
							// In the entry state only myj changes.
							myj = 1;
							if ( ! myjoin ) {
								if ( mylake != 0 ) {
									mycvy -= ( pffd / 2 ) * 3;
								} else {
									mycvy -= pffd * 3;
								}
							}
						}

						/* 攻撃フレーム */
						if ( myatn != 0 ) {
							// Cancel windows while an attack runs are open before the fire frame
							// on level 0 and in the first 3 frames on level 1; most branches have
							// none on higher levels. Character 0's attack 2 becomes attack 3,
							// restarted, with up held and enough gauge. Otherwise, holding button
							// 6 on the frame before firing turns it into attack 4 without
							// resetting myatt.
							if ( ( Game_WarpJudge . mychara [myid] == 0 && myatn == 2 && ( ( Game_WarpJudge . level == 0 && myatt < pfshott [ myatn - 1 , 0] ) || ( Game_WarpJudge . level == 1 && myatt < 3 ) ) ) ) {
								if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 1] && Game_GetButton . btn [myid , 0 , 0] ) {
									myatn = 3;
									myatt = 0;
								} else {
									if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 2] && ( myatt == ( pfshott [ myatn - 1 , 0] - 1 ) ) && Game_GetButton . btn [myid , 0 , 6] ){
										myatn = 4;
										myath = 0;
									}
								}
							} else if ( Game_WarpJudge . mychara [myid] == 0 && myatn == 2 && ( myatt == pfshott [ myatn - 1 , 0] - 1 ) ) {
								if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 2] && ( myatt == ( pfshott [ myatn - 1 , 0] - 1 ) ) && Game_GetButton . btn [myid , 0 , 6] ) {
									myatn = 4;
									myath = 0;
								}
							} else if ( Game_WarpJudge . mychara [myid] == 1 && myatn == 1 && ( ( Game_WarpJudge . level == 0 && myatt < pfshott [ myatn - 1 , 0] ) || ( Game_WarpJudge . level == 1 && myatt < 3 ) ) ) {
								if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 2] && Game_GetButton . btn [myid , 0 , 6] ) {
									myatn = 4;
									if ( Game_GetButton . btn [myid , 0 , 0] && ( ! Game_GetButton . btn [myid , 0 , 1] ) ) {
										if ( Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ){
											myath = 3;
										}else{
											myath = 1;
										}
									} else if ( ( ! Game_GetButton . btn [myid , 0 , 0] ) && Game_GetButton . btn [myid , 0 , 1] ) {
										if ( Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ){
											myath = 4;
										}else{
											myath = 0;
										}
									} else {
										myath = 0;
									}
									myatt = 0;
									if ( myj == 2 ) {
										mycvy = 0;
										if ( mylake != 0 ) {
											mycvy = 0;
										}
										myj = 1;
										myj_hojoc = 0;
										myladt = 0;
									}
								} else {
									// Aim can be set only while it is still 0, so the first
									// direction held wins.
									if ( myath == 0 ) {
										if ( Game_GetButton . btn [myid , 0 , 0] && ( ! Game_GetButton . btn [myid , 0 , 1] ) ) {
											if ( (	Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ) ){
												myath = 3;
											}else{
												myath = 1;
											}
										} else if ( ( ! Game_GetButton . btn [myid , 0 , 0] ) && Game_GetButton . btn [myid , 0 , 1] && ( Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ) ) {
											myath = 4;
										}
									}
								}
							} else if ( Game_WarpJudge . mychara [myid] == 1 && myatn == 1 && myatt < 3 ) {
								if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 2] && Game_GetButton . btn [myid , 0 , 6] ) {
									myatn = 4;
									if ( Game_GetButton . btn [myid , 0 , 0] && ( ! Game_GetButton . btn [myid , 0 , 1] ) ) {
										if ( Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ){
											myath = 3;
										}else{
											myath = 1;
										}
									} else if ( ( ! Game_GetButton . btn [myid , 0 , 0] ) && Game_GetButton . btn [myid , 0 , 1] ) {
										if ( Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ){
											myath = 4;
										}else{
											myath = 0;
										}
									} else {
										myath = 0;
									}
									myatt = 0;
									if ( myj == 2 ) {
										mycvy = 0;
										if ( mylake != 0 ) {
											mycvy = 0;
										}
										myj = 1;
										myj_hojoc = 0;
										myladt = 0;
									}
								}
							} else if ( Game_WarpJudge . mychara [myid] == 1 && myatn == 2 && ( ( Game_WarpJudge . level == 0 && myatt < pfshott [ myatn - 1 , 0] ) || ( Game_WarpJudge . level == 1 && myatt < 3 ) ) ) {
								if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 2] && Game_GetButton . btn [myid , 0 , 5] ) {
									myatn = 4;
									if ( Game_GetButton . btn [myid , 0 , 0] && ( ! Game_GetButton . btn [myid , 0 , 1] ) ) {
										if ( Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ){
											myath = 3;
										}else{
											myath = 1;
										}
									} else if ( ( ! Game_GetButton . btn [myid , 0 , 0] ) && Game_GetButton . btn [myid , 0 , 1] ) {
										if ( Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ){
											myath = 4;
										}else{
											myath = 0;
										}
									} else {
										myath = 0;
									}
									myatt = 0;
								} else {
									if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 1] && Game_GetButton . btn [myid , 0 , 1] && ( ! Game_GetButton . btn [myid , 0 , 2] ) && ( ! Game_GetButton . btn [myid , 0 , 3] ) ) {
										myatn = 3;
										myatt = 0;
									}
								}
							} else if ( Game_WarpJudge . mychara [myid] == 1 && myatn == 2 && ( myatt < 3 ) ) {
								if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 2] && Game_GetButton . btn [myid , 0 , 5] ) {
									myatn = 4;
									if ( Game_GetButton . btn [myid , 0 , 0] && ( ! Game_GetButton . btn [myid , 0 , 1] ) ) {
										if ( Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ){
											myath = 3;
										}else{
											myath = 1;
										}
									} else if ( ( ! Game_GetButton . btn [myid , 0 , 0] ) && Game_GetButton . btn [myid , 0 , 1] ) {
										if ( Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ){
											myath = 4;
										}else{
											myath = 0;
										}
									} else {
										myath = 0;
									}
									myatt = 0;
								}
							} else if ( Game_WarpJudge . mychara [myid] == 1 && myatn == 3 && ( ( Game_WarpJudge . level == 0 && myatt < pfshott [ myatn - 1 , 0] ) || ( Game_WarpJudge . level == 1 && myatt < 3 ) || ( Game_WarpJudge . level > 1 && myatt < 3 ) ) ) {
								if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 2] && Game_GetButton . btn [myid , 0 , 5] ) {
									myatn = 4;
									if ( Game_GetButton . btn [myid , 0 , 0] && ( ! Game_GetButton . btn [myid , 0 , 1] ) ) {
										if ( Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ){
											myath = 3;
										}else{
											myath = 1;
										}
									} else if ( ( ! Game_GetButton . btn [myid , 0 , 0] ) && Game_GetButton . btn [myid , 0 , 1] ) {
										if ( Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ){
											myath = 4;
										}else{
											myath = 0;
										}
									} else {
										myath = 0;
									}
									myatt = 0;
								}
							} else if ( Game_WarpJudge . mychara [myid] == 1 && myatn == 4 && ( ( Game_WarpJudge . level == 0 && myatt < pfshott [ myatn - 1 , 0] ) || ( Game_WarpJudge . level == 1 && myatt < 3 ) ) ) {
								if ( myath == 0 ) {
									if ( Game_GetButton . btn [myid , 0 , 0] && ( ! Game_GetButton . btn [myid , 0 , 1] ) ) {
										if ( Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ){
											myath = 3;
										}else{
											myath = 1;
										}

									} else if ( ( ! Game_GetButton . btn [myid , 0 , 0] ) && Game_GetButton . btn [myid , 0 , 1] && ( Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ) ) {
										myath = 4;
									}
								}
							} else if ( Game_WarpJudge . mychara [myid] == 2 && myatn == 2 && ( ( Game_WarpJudge . level == 0 && myatt < pfshott [ myatn - 1 , 0] ) || ( Game_WarpJudge . level == 1 && myatt < 3 ) ) ) {
								/* 特殊攻撃２ */
								if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 1] && Game_GetButton . btn [myid , 0 , 1] ) {
									// Character 2's attack 2 becomes attack 3 with down held, or
									// else attack 4 with up held. Character 3's attack 2 just
									// below checks the same keys the other way round. Both restart
									// myatt.
									myatn = 3;
									myatt = 0;
								} else {
									if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 2] && Game_GetButton . btn [myid , 0 , 0] ) {
										myatn = 4;
										myatt = 0;
									}
								}
							} else if ( Game_WarpJudge . mychara [myid] == 3 && myatn == 2 && ( ( Game_WarpJudge . level == 0 && myatt < pfshott [ myatn - 1 , 0] ) || ( Game_WarpJudge . level == 1 && myatt < 3 ) ) ) {
								/* 特殊攻撃２ */
								if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 1] && Game_GetButton . btn [myid , 0 , 0] ) {
									myatn = 3;
									myatt = 0;
								} else {
									if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 2] && Game_GetButton . btn [myid , 0 , 1] ) {
										myatn = 4;
										myatt = 0;
									}
								}

							}

							// Character 0's attack 4 charges from frame pfshott[1, 0] (10) up to
							// its fire frame 160. myatt advances only while button 6 is held, with
							// a sound every 4 frames, and myath steps to 1, 2 and 3 at 60, 110 and
							// 160. Releasing jumps myatt straight to 160, so the shot fires that
							// frame at the level reached.
							if ( Game_WarpJudge . mychara [myid] == 0 && myatn == 4 && pfshott [ 1 , 0] <= myatt && myatt < pfshott [ myatn - 1 , 0] ) {
								if ( Game_GetButton . btn [myid , 0 , 6] ) {
									myatt += 1;
									if ( ( ( ( myatt - 10 ) % 4 ) == 1 ) ) {
										soundM . sePlay ( 15 , 0.375F * Title_ButtonCtrl . sevol );
									}
									switch ( myatt ) {
									case 60:
										myath = 1;
										break;
									case 110:
										myath = 2;
										break;
									case 160:
										myath = 3;
										break;
									}
								} else {
									myatt = pfshott [ myatn - 1 , 0] - 0;
								}
							} else {
								// Character 1's attacks 1, 3 and 4 wait on their fire frame while
								// Game_EnemyBorn.myshotc[myid] is above 0, and the firing code
								// below skips that same case.
								if ( Game_WarpJudge . mychara [myid] == 1 && ( myatn == 1 || myatn == 3 || myatn == 4 ) && myatt == pfshott [ myatn - 1 , 0] ){
									if ( Game_EnemyBorn . myshotc [myid] <= 0 ) {
										myatt += 1;
									}
								}else{
									// Character 2's attack 4 waits at frame 45, where mycvy is set
									// to -10 on every frame. It moves on only when a later step of
									// the frame, the lift branch or the value read back from SHB,
									// has left mycvy at 0.
									if ( Game_WarpJudge . mychara [myid] == 2 && myatn == 4 && myatt == 45 ) {
										if ( mycvy == 0 ) {
											myatt += 1;
										}
									} else {
										myatt += 1;
									}
								}
							}

							// Invincibility during attacks, through Mathf.Max. Character 1's
							// attack 2 (fire 6, end 24) keeps at least 2 frames through frame 14,
							// then 18 until it ends, so protection outlasts the attack. Character
							// 2's attack 3 holds 2 during its 20-frame dash, and its attack 4
							// holds 18 from firing to the end.
							if ( ( Game_WarpJudge . mychara [myid] == 1 && myatn == 2 && myatt < ( pfshott [ myatn - 1 , 0] + 9 ) ) ) {
								mymutd = Mathf . Max ( 2 , mymutd );
							} else if ( Game_WarpJudge . mychara [myid] == 1 && myatn == 2 && myatt < pfshott [ myatn - 1 , 1] ) {
								mymutd = Mathf . Max ( 2 * 9 , mymutd );
							} else if ( Game_WarpJudge . mychara [myid] == 2 && myatn == 3 && myatt >= pfshott [ myatn - 1 , 0] && myatt < ( pfshott [ myatn - 1 , 0] + 20 ) ) {
								mymutd = Mathf . Max ( 2 , mymutd );
							} else if ( Game_WarpJudge . mychara [myid] == 2 && myatn == 4 && myatt >= pfshott [ myatn - 1 , 0] && myatt < pfshott [ myatn - 1 , 1] ) {
								mymutd = Mathf . Max ( 2 * 9 , mymutd );
							}
							/* 低空本体param */
							if ( Game_WarpJudge . mychara [myid] == 1 && myatn == 2 && myatt >= pfshott [ myatn - 1 , 0] ) {
								mycvx = 0;
								mycvy = -0.0078125F;
							} else if (	Game_WarpJudge . mychara [myid] == 2 && myatn == 3 ) {
								if ( myatt >= pfshott [ myatn - 1 , 0] && myatt < ( pfshott [ myatn - 1 , 0] + 20 ) ) {
									mycvx = 6 * myh;
								} else {
									mycvx = 0;
								}
							} else if (	Game_WarpJudge . mychara [myid] == 2 && myatn == 4 ) {
								if ( myatt >= pfshott [ myatn - 1 , 0] && myatt < ( pfshott [ myatn - 1 , 0] + 20 ) ) {
									mycvy = 6;
								} else if ( myatt == pfshott [ myatn - 1 , 0] + 30 ) {
									mycvy = -10;
								} else {
									mycvy = 0;
								}
								mycvx = 0;
							}

							/* 弾発射パラメータ */
							if ( Game_WarpJudge . mychara [myid] == 2 && ( myatn == 1 || myatn == 3 || myatn == 4 ) ) {
								// Character 2's attacks 1, 3 and 4 pay their gauge on the fire
								// frame here, because their spawns are handled in this branch
								// rather than in the shared one below.
								if ( myatt == pfshott [ myatn - 1 , 0] && myatn >= 2 ) {
									Game_WarpJudge . myskill [myid] -= Game_WarpJudge . myskillm [myid , myatn - 2];
									bgWJ . DrawGuage ( myid + 2 );
								}
								switch ( myatn ) {
								case 1:
									if ( mys ) {
										squat = 1;
									} else {
										squat = 0;
									}
									// Character 2's normal attack spawns on six consecutive
									// frames, from 4 before the fire frame to 1 after. Each time
									// it creates three kind-46 objects at 0.5, 0.75 and 1.0 of an
									// offset that sweeps along an arc. Example on the fire frame
									// with a = 2: (myx + 42 * myh, myy - 7), 12 lower when
									// crouched.
									switch ( myatt - pfshott [ myatn - 1 , 0] ) {
									case -4:
										soundM . sePlay ( 21 , 0.375F * Title_ButtonCtrl . sevol );
										for ( int a = 0 ; a < 3 ; a ++ ) {
											enpEB . EnemyBorn ( -1 , 46 , ( myx + 6 * ( 0.25F * ( a + 2 ) ) * myh ) , myy + 25 * ( 0.25F * ( a + 2 ) ) - squat * 12F , new GameObject [ 2 ] , new float [ ]
												{ ( myid * 16 + myatid )} );
										}
										break;
									case -3:
										for ( int a = 0 ; a < 3 ; a ++ ) {
											enpEB . EnemyBorn ( -1 , 46 , ( myx + 24 * ( 0.25F * ( a + 2 ) ) * myh ) , myy + 23 * ( 0.25F * ( a + 2 ) ) - squat * 12F , new GameObject [ 2 ] , new float [ ]
												{ ( myid * 16 + myatid )} );
										}
										break;
									case -2:
										for ( int a = 0 ; a < 3 ; a ++ ) {
											enpEB . EnemyBorn ( -1 , 46 , ( myx + 36 * ( 0.25F * ( a + 2 ) ) * myh ) , myy + 17 * ( 0.25F * ( a + 2 ) ) - squat * 12F , new GameObject [ 2 ] , new float [ ]
												{ ( myid * 16 + myatid )} );
										}
										break;
									case -1:
										for ( int a = 0 ; a < 3 ; a ++ ) {
											enpEB . EnemyBorn ( -1 , 46 , ( myx + 42 * ( 0.25F * ( a + 2 ) ) * myh ) , myy + 7 * ( 0.25F * ( a + 2 ) ) - squat * 12F , new GameObject [ 2 ] , new float [ ]
												{ ( myid * 16 + myatid )} );
										}
										break;
									case 0:
										for ( int a = 0 ; a < 3 ; a ++ ) {
											enpEB . EnemyBorn ( -1 , 46 , ( myx + 42 * ( 0.25F * ( a + 2 ) ) * myh ) , myy - 7 * ( 0.25F * ( a + 2 ) ) - squat * 12F , new GameObject [ 2 ] , new float [ ]
												{ ( myid * 16 + myatid )} );
										}
										break;
									case 1:
										for ( int a = 0 ; a < 3 ; a ++ ) {
											enpEB . EnemyBorn ( -1 , 46 , ( myx + 36 * ( 0.25F * ( a + 2 ) ) * myh ) , myy - 17 * ( 0.25F * ( a + 2 ) ) - squat * 12F , new GameObject [ 2 ] , new float [ ]
												{ ( myid * 16 + myatid )} );
										}
										break;
									}
									break;
								case 3:
									if ( myatt == pfshott [ myatn - 1 , 0] ) {
										soundM . sePlay ( 23 , 0.375F * Title_ButtonCtrl . sevol );
									}
									if ( myatt == ( pfshott [ myatn - 1 , 0] + 20 ) ) {
										soundM . sePlay ( 24 , 0.375F * Title_ButtonCtrl . sevol );
									}
									// Attack 3 spawns four kind-48 objects on every frame of its
									// 20-frame dash, at 42 * (0.375a - 0.125) ahead: -5.25, 10.5,
									// 26.25 and 42 units times myh.
									if ( ( pfshott [ myatn - 1 , 0] <= myatt && myatt < ( pfshott [ myatn - 1 , 0] + 20 ) ) ) {
										for ( int a = 0 ; a < 4 ; a ++ ) {
											enpEB . EnemyBorn ( -1 , 48 , ( myx + 42 * ( 0.375F * a - 0.125F ) * myh ) , myy + 3F , new GameObject [ 2 ] , new float [ ]
												{ ( myid * 16 + myatid )} );
										}
									}
									break;
								case 4:
									if ( myatt == pfshott [ myatn - 1 , 0] ) {
										soundM . sePlay ( 24 , 0.375F * Title_ButtonCtrl . sevol );
									}
									if ( myatt == ( pfshott [ myatn - 1 , 0] + 29 ) ) {
										soundM . sePlay ( 23 , 0.375F * Title_ButtonCtrl . sevol );
									}
									// Attack 4 spawns three kind-49 objects with flag 0 on each
									// rising frame, and three lower ones with flag 1 whenever
									// myatt is fire + 30.
									if ( ( pfshott [ myatn - 1 , 0] <= myatt && myatt < ( pfshott [ myatn - 1 , 0] + 20 ) ) ) {
										for ( int a = 0 ; a < 3 ; a ++ ) {
											enpEB . EnemyBorn ( -1 , 49 , ( myx + 42 * ( 0.25F * ( a + 2 ) ) * myh ) , myy + 10 * ( 0.25F * ( a + 2 ) ) , new GameObject [ 2 ] , new float [ ]
												{ ( myid * 16 + myatid ) , 0} );
										}
									}
									if ( ( myatt == pfshott [ myatn - 1 , 0] + 30 ) ) {
										for ( int a = 0 ; a < 3 ; a ++ ) {
											enpEB . EnemyBorn ( -1 , 49 , ( myx + 42 * ( 0.25F * ( a + 2 ) ) * myh ) , myy - 10 * ( 0.25F * ( a + 2 ) ) , new GameObject [ 2 ] , new float [ ]
												{ ( myid * 16 + myatid ) , 1} );
										}
									}
									break;
								}
							} else {
								// Character 1 at a fire frame with shots still counted in myshotc
								// fires nothing here, matching the wait above.
								if ( ( Game_WarpJudge . mychara [myid] == 1 && ( myatn == 1 || myatn == 3 || myatn == 4 ) && myatt == pfshott [ myatn - 1 , 0] ) && Game_EnemyBorn . myshotc [myid] > 0 ) {
								} else {
									// Shared fire frame for characters 0, 1 and 3 and for
									// character 2's attack 2. Specials pay their cost and call
									// bgWJ.DrawGuage(myid + 2), then each character spawns its
									// objects. Every spawn carries myid * 16 + myatid first; most
									// also carry myh, and some carry the aim or a loop index.
									if ( myatt == pfshott [ myatn - 1 , 0] ) {
										if ( myatn >= 2 ) {
											Game_WarpJudge . myskill [myid] -= Game_WarpJudge . myskillm [myid , myatn - 2];
											bgWJ . DrawGuage ( myid + 2 );
										}
										switch ( Game_WarpJudge . mychara [myid] ) {
										case 0:
											switch ( myatn ) {
											case 1:
												if ( mys ) {
													squat = 1;
												} else {
													squat = 0;
												}
												soundM . sePlay ( 15 , 0.375F * Title_ButtonCtrl . sevol );
												enpEB . EnemyBorn ( -1 , 36 , ( myx + 10 * myh ) , myy + 4 - squat * 12F , new GameObject [ 2 ] , new float [ ]
													{ ( myid * 16 + myatid ) , myh , squat} );
												break;
											case 2:
												soundM . sePlay ( 16 , 0.375F * Title_ButtonCtrl . sevol );
												enpEB . EnemyBorn ( -1 , 37 , ( myx + 10 * myh ) , myy + 4 , new GameObject [ 2 ] , new float [ ]
													{ ( myid * 16 + myatid ) , myh} );
												break;
											case 3:
												soundM . sePlay ( 15 , 0.375F * Title_ButtonCtrl . sevol );
												for ( int a = 0 ; a < 5 ; a ++ ) {
													enpEB . EnemyBorn ( -1 , 38 , ( myx + 10 * myh ) , myy + 4 , new GameObject [ 2 ] , new float [ ]
														{ ( myid * 16 + myatid ) , myh , a} );
												}
												break;
											case 4:
												soundM . sePlay ( 17 , 0.375F * Title_ButtonCtrl . sevol );
												// A spawn given this.gameObject as its first
												// GameObject receives the player object itself.
												enpEB . EnemyBorn ( -1 , 39 , ( myx + 10 * myh ) , myy + 4 , new GameObject [ ]
													{ this . gameObject , null} , new float [ ]
													{ ( myid * 16 + myatid ) , myh , myath} );
												break;
											}
											break;
										case 1:
											switch ( myatn ) {
											case 1:
												if ( mys ) {
													squat = 1;
												} else {
													squat = 0;
												}
												soundM . sePlay ( 18 , 0.375F * Title_ButtonCtrl . sevol );
												// Character 1's normal attack creates one kind-40
												// object, then three kind-41 objects indexed 0 to 2,
												// each handed the first object as its second
												// GameObject.
												GameObject gkAttack0 = enpEB . EnemyBorn ( -1 , 40 , ( myx + 10 * myh ) , ( myy + 4 - squat * 12F ) , new GameObject [ ]
													{ this . gameObject , null} , new float [ ]
													{ ( myid * 16 + myatid ) , myh , myath} );
												for ( int a = 0 ; a < 3 ; a ++ ) {
													enpEB . EnemyBorn ( -1 , 41 , ( myx + 10 * myh ) , ( myy + 4 - squat * 12F ) , new GameObject [ ]
														{ this . gameObject , gkAttack0} , new float [ ]
														{ ( myid * 16 + myatid ) , a} );
												}
												break;
											case 2:
												soundM . sePlay ( 19 , 0.375F * Title_ButtonCtrl . sevol );
												enpEB . EnemyBorn ( -1 , 42 , ( myx ) , ( myy - 4 ) , new GameObject [ ]
													{ this . gameObject , null} , new float [ ]
													{ ( myid * 16 + myatid ) , myh} );
												break;
											case 3:
												soundM . sePlay ( 18 , 0.375F * Title_ButtonCtrl . sevol );
												for ( int a = 0 ; a < 3 ; a ++ ) {
													enpEB . EnemyBorn ( -1 , 43 , ( myx + 10 * myh ) , myy + 4 , new GameObject [ 2 ] , new float [ ]
														{ ( myid * 16 + myatid ) , myh , a} );
												}
												break;
											case 4:
												soundM . sePlay ( 18 , 0.375F * Title_ButtonCtrl . sevol );
												soundM . sePlay ( 20 , 0.375F * Title_ButtonCtrl . sevol );
												GameObject gkAttack3 = enpEB . EnemyBorn ( -1 , 44 , ( myx + 10 * myh ) , myy + 4 , new GameObject [ ]
													{ this . gameObject , null} , new float [ ]
													{ ( myid * 16 + myatid ) , myh , myath} );
												for ( int a = 0 ; a < 3 ; a ++ ) {
													enpEB . EnemyBorn ( -1 , 41 , ( myx + 10 * myh ) , myy + 4 , new GameObject [ ]
														{ this . gameObject , gkAttack3} , new float [ ]
														{ ( myid * 16 + myatid ) , a} );
												}
												break;
											}
											break;
										case 2:
											if ( myatn == 2 ) {
												soundM . sePlay ( 22 , 0.375F * Title_ButtonCtrl . sevol );
												enpEB . EnemyBorn ( -1 , 47 , ( myx + 10 * myh ) , myy , new GameObject [ 2 ] , new float [ ]
													{ ( myid * 16 + myatid ) , myh} );
											}
											break;
										case 3:
											switch ( myatn ) {
											case 1:
												if ( mys ) {
													squat = 1;
												} else {
													squat = 0;
												}
												soundM . sePlay ( 18 , 0.375F * Title_ButtonCtrl . sevol );
												enpEB . EnemyBorn ( -1 , 50 , ( myx + 10 * myh ) , myy + 4 - squat * 12F , new GameObject [ 2 ] , new float [ ]
													{ ( myid * 16 + myatid ) , myh , squat} );
												break;
											case 2:
												soundM . sePlay ( 18 , 0.375F * Title_ButtonCtrl . sevol );
												for ( int a = 0 ; a < 3 ; a ++ ) {
													enpEB . EnemyBorn ( -1 , 52 , myx + 10 * myh , myy , new GameObject [ 2 ] , new float [ ]
														{ ( myid * 16 + myatid ) , myh , a} );
												}
												break;
											case 3:
												soundM . sePlay ( 26 , 0.375F * Title_ButtonCtrl . sevol );
												// Character 3's specials 3 and 4 spawn relative to
												// the scroll, not the body. Attack 3 appears at the
												// player's x and scry + 120. Attack 4 appears at
												// scrx + 200, the world x that the transform mapping
												// turns into 0, and at scry - 144.
												enpEB . EnemyBorn ( -1 , 54 , myx , Game_FieldScrl . scry + 120 , new GameObject [ 2 ] , new float [ ]
													{ ( myid * 16 + myatid ) , myh} );
												break;
											case 4:
												soundM . sePlay ( 26 , 0.375F * Title_ButtonCtrl . sevol );
												enpEB . EnemyBorn ( -1 , 55 , Game_FieldScrl . scrx + 200 , Game_FieldScrl . scry - 144 , new GameObject [ 2 ] , new float [ ]
													{ ( myid * 16 + myatid ) , myh} );
												break;
											}
											break;
										}
									}
								}
							}

							// An attack ends on frame pfshott[myatn - 1, 1]. myatid then advances,
							// with 15 wrapping to 0, so the next attack's shots carry a new id.
							if ( myatt >= pfshott [ myatn - 1 , 1] ) {
								myatn = 0;
								myatt = 0;
								myatid = ( myatid + 1 ) % 16;
							}
						}

						/* 攻撃 */
						if ( myatn == 0 && mydamn <= 0 && ! myjoin ) {
							// New attacks start only when idle. The buffered attack press starts
							// attack 1 and is consumed; character 1 aims it from the held keys,
							// and the others always use aim 0.
							if ( btn_hojoc [ 1 ] > 0 ) {
								myatn = 1;
								if ( Game_WarpJudge . mychara [myid] == 1 ) {
									if ( Game_GetButton . btn [myid , 0 , 0] && ( ! Game_GetButton . btn [myid , 0 , 1] ) ) {
										if ( Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ){
											myath = 3;
										}else{
											myath = 1;
										}
									} else if ( ( ! Game_GetButton . btn [myid , 0 , 0] ) && Game_GetButton . btn [myid , 0 , 1] ) {
										if ( (	Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ) ){
											myath = 4;
										}else{
											myath = 0;
										}
									} else {
										myath = 0;
									}
								} else {
									myath = 0;
								}
								btn_hojoc [ 1 ] = 0;
							}
							// The buffered special press picks, for each character, the costliest
							// special whose gauge check and held key both pass, or else attack 2
							// if its cost is met. A special overrides an attack 1 started in the
							// same frame. If nothing is affordable, myatn keeps its value.
							switch ( Game_WarpJudge . mychara [myid] ) {
							case 0:
								if ( btn_hojoc [ 2 ] > 0 ) {
									if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 1] && Game_GetButton . btn [myid , 0 , 0] ) {
										myatn = 3;
										myath = 0;
									} else if ( ( ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 0] ) ) ) {
										myatn = 2;
										myath = 0;
									}
								}
								break;
							case 1:
								if ( btn_hojoc [ 2 ] > 0 ) {
									if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 2] && btn_hojoc [ 1 ] > 0 ) {
										myatn = 4;
										if ( Game_GetButton . btn [myid , 0 , 0] && ( ! Game_GetButton . btn [myid , 0 , 1] ) ) {
											if ( Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ){
												myath = 3;
											}else{
												myath = 1;
											}
										} else if ( ( ! Game_GetButton . btn [myid , 0 , 0] ) && Game_GetButton . btn [myid , 0 , 1] ) {
											if ( Game_GetButton . btn [myid , 0 , 2] || Game_GetButton . btn [myid , 0 , 3] ){
												myath = 4;
											}else{
												myath = 0;
											}
										} else {
											myath = 0;
										}
									} else if ( ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 1] && Game_GetButton . btn [myid , 0 , 1] ) ) {
										myatn = 3;
										myath = 0;
									} else if ( ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 0] ) ) {
										myatn = 2;
										myath = 0;
									}
								}
								break;
							case 2:
								if ( btn_hojoc [ 2 ] > 0 ) {
									if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 2] && Game_GetButton . btn [myid , 0 , 0] ) {
										myatn = 4;
										myath = 0;
									} else if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 1] && Game_GetButton . btn [myid , 0 , 1] ) {
										myatn = 3;
										myath = 0;
									} else if ( ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 0] ) ) {
										myatn = 2;
										myath = 0;
									}
								}
								break;
							case 3:
								if ( btn_hojoc [ 2 ] > 0 ) {
									if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 2] && Game_GetButton . btn [myid , 0 , 1] ) {
										myatn = 4;
										myath = 0;
									} else if ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 1] && Game_GetButton . btn [myid , 0 , 0] ) {
										myatn = 3;
										myath = 0;
									} else if ( ( Game_WarpJudge . myskill [myid] >= Game_WarpJudge . myskillm [myid , 0] ) ) {
										myatn = 2;
										myath = 0;
									}
								}
								break;
							}
							// Starting a special lets go of a ladder. The special buffer is
							// emptied only when a special actually started, so a press with too
							// little gauge stays buffered for the rest of its window.
							if ( myatn >= 2 ) {
								if ( myj == 2 ) {
									mycvy = 0;
									if ( mylake != 0 ) {
										mycvy = 0;
									}
									myj = 1;
									myj_hojoc = 0;
									myladt = 0;
								}
								btn_hojoc [ 2 ] = 0;
							}

						}

						if ( mydamn <= 0 ) {

							/* 振り向く */
							if ( myatn == 0 && ! myjoin ) {
								// Facing follows the side keys only while not attacking.
								if ( Game_GetButton . btn [myid , 0 , 2] ) {
									if ( myh != -1 ) {
										myh = -1;
									}
								} else if ( Game_GetButton . btn [myid , 0 , 3] && myh != 1 ) {
									myh = 1;
								}
							}

							if ( myj != 2 ) {
								/* キャラ加減速 */
								if ( myatn < 2 && ( ! myjoin ) && ( ! mys ) ) {
									// Running: a held direction accelerates by pfrd up to ±pfrs,
									// and no direction brakes toward 0 by pfrd. In a lake both are
									// scaled by 5/8 (character 0: 0.1171875 and 1.875). Crouching,
									// attacks 2 to 4 and the entry state take the braking-only
									// branch below.
									if ( Game_GetButton . btn [myid , 0 , 2] ) {
										if ( mylake != 0 ) {
											mycvx = Mathf . Max ( mycvx - ( pfrd / 8 ) * 5 , -( pfrs / 8 ) * 5 );
										} else {
											mycvx = Mathf . Max ( mycvx - ( pfrd ) , -( pfrs ) );
										}
									} else if ( Game_GetButton . btn [myid , 0 , 3] ) {
										if ( mylake != 0 ) {
											mycvx = Mathf . Min ( mycvx + ( pfrd / 8 ) * 5 , ( pfrs / 8 ) * 5 );
										} else {
											mycvx = Mathf . Min ( mycvx + ( pfrd ) , ( pfrs ) );
										}
									} else if ( mycvx > 0 ) {
										if ( mylake != 0 ) {
											mycvx = Mathf . Max ( mycvx - ( pfrd / 8 ) * 5 , 0 );
										} else {
											mycvx = Mathf . Max ( mycvx - ( pfrd ) , 0 );

										}
									} else if ( mycvx < 0 ) {
										if ( mylake != 0 ) {
											mycvx = Mathf . Min ( mycvx + ( pfrd / 8 ) * 5 , 0 );
										} else {
											mycvx = Mathf . Min ( mycvx + ( pfrd ) , 0 );
										}
									}
								} else if ( ! ( Game_WarpJudge . mychara [myid] == 1 && myatn == 2 && myatt >= pfshott [ myatn - 1 , 0] ) ) {
									if ( Game_WarpJudge . mychara [myid] != 2 || ( myatn != 3 && myatn != 4 ) ) {
										if ( mycvx > 0 ) {
											if ( mylake != 0 ) {
												mycvx = Mathf . Max ( mycvx - ( pfrd / 8 ) * 5 , 0 );
											} else {
												mycvx = Mathf . Max ( mycvx - ( pfrd ) , 0 );
											}
										} else if ( mycvx < 0 ) {
											if ( mylake != 0 ) {
												mycvx = Mathf . Min ( mycvx + ( pfrd / 8 ) * 5 , 0 );
											} else {
												mycvx = Mathf . Min ( mycvx + ( pfrd ) , 0 );
											}
										}
									}
								}
							}
						}

						/* しゃがむ・立つ */
						if ( mydamn <= 0 && myatn < 2 && myj == 0 ) {
							// Crouching shrinks the collider to height 12 at offset -10 (standing
							// is 24 at -4), and both lose 8 on level 0 or 4 on level 1. The bottom
							// edge stays put: on level 0, standing spans -4 ± 8 = -12..4 and
							// crouching spans -10 ± 2 = -12..-8.
							if ( Game_GetButton . btn [myid , 0 , 1] && ( ! mys ) ) {
								anit [ 5 ] = 3;
								if(	Game_WarpJudge . mychara [myid] == 1 ){
									soundM . sePlay ( 13 , 0.375F * Title_ButtonCtrl . sevol );
								}else{
									soundM . sePlay ( 9 , 0.375F * Title_ButtonCtrl . sevol );
								}
								// The upper probes drop by 12 to match the shorter collider;
								// standing up restores the values SetChara left after its inset.
								bghy [ 2 ] = -5;
								bghy [ 3 ] = -5;
								bghy [ 5 ] = -9;
								bghy [ 7 ] = -9;
								py = -8-2;
								h = 12;
								switch ( Game_WarpJudge . level ) {
								case 0:
									h -= 0x08;
									break;
								case 1:
									h -= 0x04;
									break;
								}
								this . GetComponent < BoxCollider2D > ( ) . offset = new Vector2 ( px , py );
								this . GetComponent < BoxCollider2D > ( ) . size = new Vector2 ( w , h );
								mys = true;
							} else if ( ( ! Game_GetButton . btn [myid , 0 , 1] ) && mys ) {
								anit [ 5 ] = 3;
								bghy [ 2 ] = 7;
								bghy [ 3 ] = 7;
								bghy [ 5 ] = 3;
								bghy [ 7 ] = 3;
								py = -4;
								h = 24;
								switch ( Game_WarpJudge . level ) {
								case 0:
									h -= 0x08;
									break;
								case 1:
									h -= 0x04;
									break;
								}
								this . GetComponent < BoxCollider2D > ( ) . offset = new Vector2 ( px , py );
								this . GetComponent < BoxCollider2D > ( ) . size = new Vector2 ( w , h );
								mys = false;
							}
						} else {
							// Leaving the ground, starting a special or taking damage forces the
							// standing shape back.
							if ( mys ) {
								anit [ 5 ] = 3;
								bghy [ 2 ] = 7;
								bghy [ 3 ] = 7;
								bghy [ 5 ] = 3;
								bghy [ 7 ] = 3;
								py = -4;
								h = 24;
								switch ( Game_WarpJudge . level ) {
								case 0:
									h -= 0x08;
									break;
								case 1:
									h -= 0x04;
									break;
								}
								this . GetComponent < BoxCollider2D > ( ) . offset = new Vector2 ( px , py );
								this . GetComponent < BoxCollider2D > ( ) . size = new Vector2 ( w , h );
								mys = false;
							}
						}

						/* ラダー */
						if ( myladt == 0 && mydamn <= 0 && myatn < 2 && ! myjoin && mylad != 0 ) {
							// On a ladder with no step running, vertical speed is zeroed. Up then
							// starts a 16-unit climb and down a 16-unit descent, and any attack
							// blocks new steps.
							if ( myj == 2 ) {
								mycvy = 0;
								if ( myatn == 0 ) {
									if ( Game_GetButton . btn [myid , 0 , 0] ) {
										myladt = 16;
									} else if ( Game_GetButton . btn [myid , 0 , 1] ) {
										myladt = -16;
									} else {
										myladt = 0;
									}
								}
							} else {
								// Grabbing needs a buffered up press with any 0x03 bit, or a
								// buffered down press with bit 0x04.
								if ( ( ( mylad & 0x03 ) != 0 ) && btn_hojoc [ 3] > 0 ) {
									myj = 2;
									mydj = true;
									// Centres the body on a 16-unit column: myx = 37 gives
									// round((29 + 1/128) / 16) = 2, so 40. The 1/128 nudge makes
									// exact halves round up, because Mathf.Round sends .5 to the
									// even neighbour.
									myx = Mathf . Round ( ( myx - 8 + 1 / 128F ) / 16 ) * 16 + 8;
									myy = Mathf . Round ( myy / 2 ) * 2;
									// Sets a climb up to the tile boundary above. myy = 40 gives
									// ceil(2.5) * 16 = 48 and myladt = 8, which the step code
									// turns into 8 units of rise. On an exact boundary the result
									// is 0 and the player just holds on.
									myladt = -( ( int ) ( myy - Mathf . CeilToInt ( myy / 16 ) * 16 ) );
									mycvx = 0;
									mycvy = 0;
									mylift = null;
									btn_hojoc [ 3 ] = 0;
								} else {
									if ( ( ( mylad & 0x04 ) != 0 ) && btn_hojoc [ 4] > 0 ) {
										myj = 2;
										mydj = true;
										myx = Mathf . Round ( ( myx - 8 + 1 / 128F ) / 16 ) * 16 + 8;
										myy = Mathf . Round ( myy / 2 ) * 2;
										// Without the up bits the player stands at the ladder top.
										// Stepping down 2 first keeps the target tile below the
										// start, so from myy 32 it becomes 30, myladt becomes -14,
										// and the descent ends at 16, one tile lower.
										if ( ( mylad & 0x03 ) == 0 ) {
											myy -= 2;
										}
										myladt = -( ( int ) ( myy - Mathf . FloorToInt ( myy / 16 ) * 16 ) );
										mycvx = 0;
										mycvy = 0;
										mylift = null;
										btn_hojoc [ 4 ] = 0;
									}
								}
							}
						}
						// Steps move 2 units on every other frame, because mycvy is reset to 0 in
						// between and gravity is off. A timer of n therefore moves n units in n
						// frames, with a step sound every 8.
						if ( myladt > 0 ) {
							myladt -= 1;
							if ( ( myladt % 8 ) == 2 ) {
								if(	Game_WarpJudge . mychara [myid] == 1 ){
									soundM . sePlay ( 10 , 0.375F * Title_ButtonCtrl . sevol );
								}else{
									soundM . sePlay ( 6 , 0.375F * Title_ButtonCtrl . sevol );
								}
							}
							if ( ( myladt % 2 ) == 1 ) {
								mycvy += 2;
							} else {
								mycvy = 0;
							}
						} else if ( myladt < 0 ) {
							myladt += 1;
							if ( ( ( -myladt ) % 8 ) == 0 ) {
								if(	Game_WarpJudge . mychara [myid] == 1 ){
									soundM . sePlay ( 10 , 0.375F * Title_ButtonCtrl . sevol );
								}else{
									soundM . sePlay ( 6 , 0.375F * Title_ButtonCtrl . sevol );
								}
							}
							if ( ( ( -myladt ) % 2 ) == 1 ) {
								mycvy -= 2;
							} else {
								mycvy = 0;
							}
						}

						/* 低空本体 */
						if ( myj != 2 ) {
							// Gravity, skipped on a ladder, during character 1's hovering attack 2
							// and during character 2's attack 4. Normally it subtracts pffd down
							// to -20 * pffd; in a lake it uses half the step and half the cap. In
							// the entry state it is a flat 0.25, so the 3.75 launch peaks after 15
							// frames.
							if ( ! ( Game_WarpJudge . mychara [myid] == 1 && myatn == 2 && myatt >= pfshott [ myatn - 1 , 0] ) ) {
								if ( Game_WarpJudge . mychara [myid] != 2 || myatn != 4 ) {
									if ( ! myjoin ) {
										if ( mylake != 0 ) {
											mycvy -= pffd / 2;
											if ( mycvy < ( -10 * pffd ) ) {
												mycvy = -10 * pffd;
											}
										} else {
											mycvy -= pffd;
											if ( mycvy < -20 * pffd ) {
												mycvy = -20 * pffd;
											}
										}
									} else {
										mycvy -= 0.25F;
										if ( mycvy < -20 * pffd ) {
											mycvy = -20 * pffd;
										}
									}
								}
							}
						}

						/* 溶溶判定 */
						if ( ( ( myy + py <= Game_StageInit . lakeh && Game_StageInit . lakeh >= 0 ) ) ) {
							// A negative Game_StageInit.lakeh means no lake. Example with lakeh
							// 100: a collider centre at 90 gives 1, at 80 (below 84) gives 2, and
							// at 101 gives 0. The splash sound plays on moving from 0 straight
							// into band 1.
							if ( ( Game_StageInit . lakeh - 16F < myy + py ) ) {
								if ( mylake == 0 ) {
									soundM . sePlay ( 14 , 0.375F * Title_ButtonCtrl . sevol );
								}
								mylake = 1;
							} else {
								mylake = 2;
							}
						} else {
							mylake = 0;
						}

						/* 被ダメージ間の時間 */
						if ( mydamt > 0 ) {
							// While the damage timer runs, damaged states hold mycvx at 0 and the
							// invincibility count waits; it starts counting afterwards.
							mydamt -= 1;
							if ( 1 <= mydamn ) {
								mycvx = 0;
							}
							if ( mydamt <= 0 ) {
								mydamn = 0;
							}
						} else if ( mymutd > 0 ) {
							// Flicker: the colour follows (mymutd / 2) % 4, with two frames per
							// phase: 0 is full, 2 is half grey, and 1 and 3 are three-quarter.
							// Reaching 0 lands on phase 0, so the colour ends full.
							mymutd -= 1;
							if ( ( ( mymutd / 2 ) % 4 ) == 0 ) {
								mySR.color = new Color ( 1 , 1 , 1 , 1 );
							} else if ( ( ( mymutd / 2 ) % 4 ) == 2 ) {
								mySR.color = new Color ( 0.5F , 0.5F , 0.5F , 1 );
							} else {
								mySR.color = new Color ( 0.75F , 0.75F , 0.75F , 1 );
							}
						}

						/* 吸い込み床 */
						myvx += myconv * 1.25F;
						myconv = 0;

						/* リフト */
						if ( mylift != null ) {
							// A non-null lift is treated as standing on it. Vertical speed, jump
							// and ladder state reset, and the double jump and entry state refresh.
							// A landing pose and sound play only when arriving from the air.
							if ( myj == 1 ) {
								anit [ 4 ] = 3;
								if (	Game_WarpJudge . mychara [myid] == 1 ){
									soundM . sePlay ( 12 , 0.375F * Title_ButtonCtrl . sevol );
								}else{
									soundM . sePlay ( 8 , 0.375F * Title_ButtonCtrl . sevol );
								}
							}
							mycvy = 0;
							myj = 0;
							myladt = 0;
							mydj = true;
							myjoin = false;
							// The lift's own displacement is added on every frame, so the player
							// rides along with it.
							Vector2 mylift_mv = mylift . GetComponent < Game_EnemyCtrl > ( ) . GetVec ( );
							myvx += mylift_mv . x;
							myvy += mylift_mv . y;
						}

						/* てきとー */
						if ( myid == 1 && Game_WarpJudge . missf ) {
							// Player 1 enters death 1 as soon as player 0 raises missf.
							myatn = 0;
							myatt = 0;
							mydie = 1;
							mycvx = 0;
							mylift = null;
						}

						myvx += mycvx;
						myvy += mycvy;

						// Knockback: damage 1 to 4 pushes against the facing and 5 to 8 along it,
						// at 0.625 per frame on level 1 and 1.25 on levels 2 and 3, with none on
						// level 0. mycvx is held at 0 while mydamt runs, so this is the only
						// horizontal push then.
						if ( Game_WarpJudge . level == 1 ) {
							if ( mydamn >= 1 && mydamn < 5 ) {
								myvx -= myh * 0.625F;
							}
							if ( ( ( mydamn >= 5 ) && mydamn < 9 ) ) {
								myvx += myh * 0.625F;
							}
						} else if ( Game_WarpJudge . level == 2 || Game_WarpJudge . level == 3 ) {
							if ( mydamn >= 1 && mydamn < 5 ) {
								myvx -= myh * 1.25F;
							}
							if ( ( ( mydamn >= 5 ) && mydamn < 9 ) ) {
								myvx += myh * 1.25F;
							}
						}

						// All movement meets the background here. SHB gets the probes and
						// collider, and returns a corrected position, velocity, lift and mybv in
						// its ret_ fields, which are copied before anything else calls it.
						SHB . SpHitBG ( -myid - 1 , myx , myy , myvx , myvy , mycvx , mycvy , mylift , mybv , px , py , w , h , bghx , bghy );
						myx = SHB . ret_x;
						myy = SHB . ret_y;
						mycvx = SHB . ret_cvx;
						mycvy = SHB . ret_cvy;
						mylift = SHB . ret_lift;
						mybv = SHB . ret_bv;

						this . transform . position = new Vector3 ( Mathf . Round ( ( myx - Game_FieldScrl . scrx - 200 ) * 2 ) * 0.005F , Mathf . Round ( ( myy - Game_FieldScrl . scry - 120 ) * 2 ) * 0.005F , 0 );

						if ( mydamn > 0 ) {
							// The damage pose blinks every 2 frames of mydamt between a base pose
							// and 23 + mydamn - 1. The base pose is 23 for kinds 1 to 4 and 27 for
							// kinds 5 to 8. Example: mydamn 3 alternates between sprites 23 and
							// 25.
							if ( ( 1 <= mydamn && mydamn < 5 ) ) {
								if ( ( ( mydamt / 2 ) % 2 ) == 0 ) {
									anic = 23;
								} else {
									anic = mydamn - 1 + 23;
								}
							} else if ( ( 5 <= mydamn && mydamn < 9 ) ) {
								if ( ( ( mydamt / 2 ) % 2 ) == 0 ) {
									anic = 27;
								} else {
									anic = mydamn - 1 + 23;
								}
							} else {
								anic = mydamn - 1 + 23;
							}
							// Damage and attacks reset the animation counters, so the idle, turn
							// and walk cycles restart once they end.
							anit [ 0 ] = 600;
							if ( myh == 1 ) {
								anit [ 1 ] = 7;
							} else {
								anit [ 1 ] = 0;
							}
							anit [ 2 ] = -1;
							anit [ 3 ] = -1;
							anit [ 4 ] = -1;
							anit [ 5 ] = -1;
						} else if ( myj == 0 ) {
							if ( mys ) {
								if ( myatn != 0 ) {
									anit [ 0 ] = 600;
									if ( myh == 1 ) {
										anit [ 1 ] = 7;
									} else {
										anit [ 1 ] = 0;
									}
									anit [ 2 ] = -1;
									anit [ 3 ] = -1;
									anit [ 4 ] = -1;
									anit [ 5 ] = -1;
								}
								if ( Game_WarpJudge . mychara [myid] == 0 && myatn == 1 ) {
									// Attack poses step through five frames, 2 apart, leading up
									// to the fire frame. With fire frame 10, myatt 0–1 shows 42,
									// 2–3 shows 43, and so on up to 8–9 showing 46, with 47 from
									// 10 on. The same pattern recurs below with other base
									// sprites.
									if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
										anic = 42;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
										anic = 43;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
										anic = 44;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
										anic = 45;
									} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
										anic = 46;
									} else {
										anic = 47;
									}
								} else if ( Game_WarpJudge . mychara [myid] == 1 && myatn == 1 ) {
									switch ( myath ) {
									case 0:
									case 1:
									case 3:
										// Character 1 mirrors the sequence after firing and
										// returns to 42 five frames later. The up-with-side and
										// down-with-side aims replace the frames near firing with
										// 66 and 67.
										if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
											anic = 42;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
											anic = 43;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
											anic = 44;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
											anic = 45;
										} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
											anic = 46;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 1 ) {
											anic = 47;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 2 ) {
											anic = 46;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 3 ) {
											anic = 45;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 4 ) {
											anic = 44;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 5 ) {
											anic = 43;
										} else {
											anic = 42;
										}
										break;
									case 2:
									case 4:
										if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
											anic = 42;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
											anic = 43;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
											anic = 44;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
											anic = 45;
										} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
											anic = 66;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 1 ) {
											anic = 67;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 2 ) {
											anic = 66;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 3 ) {
											anic = 45;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 4 ) {
											anic = 44;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 5 ) {
											anic = 43;
										} else {
											anic = 42;
										}
										break;
									}
								} else if ( Game_WarpJudge . mychara [myid] == 2 && myatn == 1 ) {
									if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
										anic = 42;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
										anic = 43;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
										anic = 44;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
										anic = 45;
									} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
										anic = 46;
									} else {
										anic = 47;
									}
								} else if ( Game_WarpJudge . mychara [myid] == 3 && myatn == 1 ) {
									if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
										anic = 42;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
										anic = 43;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
										anic = 44;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
										anic = 45;
									} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
										anic = 46;
									} else {
										anic = 47;
									}
								} else {
									// Crouched with no attack: pose 14 while the crouch transition
									// counter anit[5] runs, then 15.
									anit [ 0 ] = 600;
									if ( myh == 1 ) {
										anit [ 1 ] = 7;
									} else {
										anit [ 1 ] = 0;
									}
									anit [ 2 ] = -1;
									anit [ 3 ] = -1;
									anit [ 4 ] = -1;
									if ( anit [ 5] > 0 ) {
										anic = 14;
									} else {
										anic = 15;
									}
									anit [ 5 ] = Mathf . Max ( anit [ 5] - 1 , 0 );
								}
							} else {
								if ( myatn != 0 ) {
									anit [ 0 ] = 600;
									if ( myh == 1 ) {
										anit [ 1 ] = 7;
									} else {
										anit [ 1 ] = 0;
									}
									anit [ 2 ] = -1;
									anit [ 3 ] = -1;
									anit [ 4 ] = -1;
									anit [ 5 ] = -1;
								}
								if ( Game_WarpJudge . mychara [myid] == 0 && ( myatn == 1 || myatn == 2 ) ) {
									if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
										anic = 36;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
										anic = 37;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
										anic = 38;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
										anic = 39;
									} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
										anic = 40;
									} else {
										anic = 41;
									}
								} else if ( Game_WarpJudge . mychara [myid] == 0 && myatn == 3 ) {
									if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
										anic = 54;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
										anic = 55;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
										anic = 56;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
										anic = 57;
									} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
										anic = 58;
									} else {
										anic = 59;
									}
								} else if ( Game_WarpJudge . mychara [myid] == 0 && myatn == 4 ) {
									// Character 0's attack 4 uses pfshott[1, 0] (10) as its base,
									// not its own fire frame 160. Its three 50-frame bands,
									// 10..59, 60..109 and 110..159, therefore match the aim steps
									// at 60, 110 and 160. Each band alternates two sprites every 2
									// frames.
									if ( myatt < pfshott [ myatn - 3 , 0] - 8 ) {
										anic = 36;
									} else if ( myatt < pfshott [ myatn - 3 , 0] - 6 ) {
										anic = 37;
									} else if ( myatt < pfshott [ myatn - 3 , 0] - 4 ) {
										anic = 38;
									} else if ( myatt < pfshott [ myatn - 3 , 0] - 2 ) {
										anic = 39;
									} else if ( myatt < pfshott [ myatn - 3 , 0] ) {
										anic = 40;
									} else if ( myatt < pfshott [ myatn - 3 , 0] + 50 ) {
										if ( ( myatt - pfshott [ myatn - 3 , 0] ) % 4 < 2 ) {
											anic = 60;
										} else {
											anic = 61;
										}
									} else if ( myatt < pfshott [ myatn - 3 , 0] + 100 ) {
										if ( ( myatt - pfshott [ myatn - 3 , 0] ) % 4 < 2 ) {
											anic = 62;
										} else {
											anic = 63;
										}
									} else if ( myatt < pfshott [ myatn - 3 , 0] + 150 ) {
										if ( ( myatt - pfshott [ myatn - 3 , 0] ) % 4 < 2 ) {
											anic = 64;
										} else {
											anic = 65;
										}
									} else {
										anic = 41;
									}
								} else {
									if ( Game_WarpJudge . mychara [myid] == 1 && ( myatn == 1 || myatn == 4 ) ) {
										switch ( myath ) {
										case 0:
											if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
												anic = 36;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
												anic = 37;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
												anic = 38;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
												anic = 39;
											} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
												anic = 40;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 1 ) {
												anic = 41;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 2 ) {
												anic = 40;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 3 ) {
												anic = 39;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 4 ) {
												anic = 38;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 5 ) {
												anic = 37;
											} else {
												anic = 36;
											}
											break;
										case 1:
											if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
												anic = 60;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
												anic = 61;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
												anic = 62;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
												anic = 63;
											} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
												anic = 64;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 1 ) {
												anic = 65;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 2 ) {
												anic = 64;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 3 ) {
												anic = 63;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 4 ) {
												anic = 62;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 5 ) {
												anic = 61;
											} else {
												anic = 60;
											}
											break;
										case 3:
											if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
												anic = 36;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
												anic = 37;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
												anic = 38;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
												anic = 54;
											} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
												anic = 55;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 1 ) {
												anic = 56;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 2 ) {
												anic = 55;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 3 ) {
												anic = 54;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 4 ) {
												anic = 38;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 5 ) {
												anic = 37;
											} else {
												anic = 36;
											}
											break;
										case 2:
										case 4:
											if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
												anic = 36;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
												anic = 37;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
												anic = 38;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
												anic = 57;
											} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
												anic = 58;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 1 ) {
												anic = 59;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 2 ) {
												anic = 58;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 3 ) {
												anic = 57;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 4 ) {
												anic = 38;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 5 ) {
												anic = 37;
											} else {
												anic = 36;
											}
											break;
										}
									} else if ( Game_WarpJudge . mychara [myid] == 1 && myatn == 2 ) {
										// Character 1's attack 2 holds 60 before firing, then
										// shows 41, 74 and 75 at 4-frame steps.
										if ( myatt < pfshott [ myatn - 1 , 0] ) {
											anic = 60;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 4 ) {
											anic = 41;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 8 ) {
											anic = 74;
										} else {
											anic = 75;
										}
									} else if ( Game_WarpJudge . mychara [myid] == 1 && myatn == 3 ) {
										if ( myatt < pfshott [ myatn - 1 , 0] ) {
											anic = 60;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 2 ) {
											anic = 41;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 6 ) {
											anic = 76;
										} else {
											anic = 74;
										}
									} else {
										if ( ( Game_WarpJudge . mychara [myid] == 2 && ( myatn == 1 || myatn == 2 ) ) ) {
											if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
												anic = 36;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
												anic = 37;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
												anic = 38;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
												anic = 39;
											} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
												anic = 40;
											} else {
												anic = 41;
											}
										}  else if ( Game_WarpJudge . mychara [myid] == 2 && myatn == 3 ) {
											if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
												anic = 54;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
												anic = 55;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
												anic = 56;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
												anic = 57;
											} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
												anic = 58;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 20 ) {
												anic = 59;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 22 ) {
												anic = 60;
											} else {
												anic = 54;
											}
										} else if ( Game_WarpJudge . mychara [myid] == 2 && myatn == 4 ) {
											if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
												anic = 61;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
												anic = 62;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
												anic = 63;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
												anic = 64;
											} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
												anic = 65;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 18 ) {
												anic = 66;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 20 ) {
												anic = 67;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 22 ) {
												anic = 36;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 24 ) {
												anic = 37;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 26 ) {
												anic = 38;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 28 ) {
												anic = 39;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 30 ) {
												anic = 68;
											} else if ( myatt < pfshott [ myatn - 1 , 0] + 31 ) {
												anic = 69;
											} else {
												anic = 70;
											}
										} else if ( Game_WarpJudge . mychara [myid] == 3 && myatn == 1 ) {
											if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
												anic = 36;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
												anic = 37;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
												anic = 38;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
												anic = 39;
											} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
												anic = 40;
											} else {
												anic = 41;
											}
										} else if ( Game_WarpJudge . mychara [myid] == 3 && myatn == 2 ) {
											if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
												anic = 54;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
												anic = 55;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
												anic = 56;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
												anic = 57;
											} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
												anic = 58;
											} else {
												anic = 41;
											}
										} else {
											if ( Game_WarpJudge . mychara [myid] == 3 && ( myatn == 3 || myatn == 4 ) ) {
												if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
													anic = 59;
												} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
													anic = 60;
												} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
													anic = 61;
												} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
													anic = 62;
												} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
													anic = 63;
												} else {
													anic = 64;
												}
											} else {
												// Idle or walking. Standing still drains anit[0],
												// and the idle sprite 1 appears after 600 frames;
												// moving refills it. anit[1] moves one step per
												// frame toward 7 when facing right and toward 0 when
												// facing left. While it is between (1–3 or 4–6), the
												// turning sprite 2 is shown, mirrored by adding 100
												// on one side.
												if ( mycvx == 0 ) {
													anit [ 0 ] = Mathf . Max ( anit [ 0 ] - 1 , 0 );
													if ( anit [ 1] == - 1 ) {
														if ( myh == 1 && anit [ 1] < 7 ) {
															anit [ 1 ] = 7;
														} else {
															anit [ 1 ] = 0;
														}
													} else {
														if ( myh == 1 && anit [ 1] < 7 ) {
															anit [ 1 ] = Mathf . Min ( anit [ 1] + 1 , 7 );
														} else if ( myh == -1 && anit [ 1] > 0 ) {
															anit [ 1 ] = Mathf . Max ( anit [ 1] - 1 , 0 );
														}
													}
													anit [ 2 ] = -1;
													anit [ 3 ] = -1;
													anit [ 4 ] = Mathf . Max ( anit [ 4] - 1 , 0 );
													anit [ 5 ] = Mathf . Max ( anit [ 5] - 1 , 0 );
													if ( anit [ 4 ] > 0 ) {
														anic = 14;
													} else if ( anit [ 5 ] > 0 ) {
														anic = 14;
													} else if ( anit [ 1] >= 1 && anit [ 1] < 4 ) {
														anic = 2;
														if ( myh == 1 ) {
															anic += 100;
														}
													} else if ( anit [ 1] >= 4 && anit [ 1] < 7 ) {
														anic = 2;
														if ( myh == -1 ) {
															anic += 100;
														}
													} else if ( anit [ 0] <= 0 ) {
														anic = 1;
													} else {
														anic = 0;
													}
												} else {
													anit [ 0 ] = 600;
													if ( anit [ 1] == - 1 ) {
														if ( myh == 1 && anit [ 1] < 7 ) {
															anit [ 1 ] = 7;
														} else {
															anit [ 1 ] = 0;
														}
													} else {
														if ( myh == 1 && anit [ 1] < 7 ) {
															anit [ 1 ] = Mathf . Min ( anit [ 1] + 1 , 7 );
														} else if ( myh == -1 && anit [ 1] > 0 ) {
															anit [ 1 ] = Mathf . Max ( anit [ 1] - 1 , 0 );
														}
													}
													// Walking cycles anit[2] through 0 to 23. Sprite
													// anit[2] / 3 + 3 runs from 3 to 10, and a footstep
													// sounds at 9 and 21.
													anit [ 2 ] = ( anit [ 2] + 1 ) % 24;
													anit [ 3 ] = -1;
													anit [ 4 ] = Mathf . Max ( anit [ 4] - 1 , 0 );
													anit [ 5 ] = Mathf . Max ( anit [ 5] - 1 , 0 );
													if ( anit [ 4 ] > 0 ) {
														anic = 14;
													} else if ( anit [ 5 ] > 0 ) {
														anic = 14;
													} else if ( anit [ 1] >= 1 && anit [ 1] < 4 ) {
														anic = 2;
														if ( myh == 1 ) {
															anic += 100;
														}
													} else if ( anit [ 1] >= 4 && anit [ 1] < 7 ) {
														anic = 2;
														if ( myh == -1 ) {
															anic += 100;
														}
													} else {
														if ( ( ( anit [ 2] % 12 ) == 9 ) ) {
															if(	Game_WarpJudge . mychara [myid] == 1 ){
																soundM . sePlay ( 10 , 0.375F * Title_ButtonCtrl . sevol );
															}else{
																soundM . sePlay ( 6 , 0.375F * Title_ButtonCtrl . sevol );
															}
														}
														anic = ( anit [ 2] / 3 ) + 3;
													}
												}
											}

										}
									}
								}
							}
						} else if ( myj == 1 ) {
							if ( myatn != 0 ) {
								anit [ 0 ] = 600;
								if ( myh == 1 ) {
									anit [ 1 ] = 7;
								} else {
									anit [ 1 ] = 0;
								}
								anit [ 2 ] = -1;
								anit [ 3 ] = -1;
								anit [ 4 ] = -1;
								anit [ 5 ] = -1;
							}
							if ( Game_WarpJudge . mychara [myid] == 0 && ( myatn == 1 || myatn == 2 ) ) {
								if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
									anic = 36;
								} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
									anic = 37;
								} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
									anic = 38;
								} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
									anic = 39;
								} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
									anic = 40;
								} else {
									anic = 41;
								}
							} else if ( Game_WarpJudge . mychara [myid] == 0 && myatn == 3 ) {
								if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
									anic = 54;
								} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
									anic = 55;
								} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
									anic = 56;
								} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
									anic = 57;
								} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
									anic = 58;
								} else {
									anic = 59;
								}
							} else if ( Game_WarpJudge . mychara [myid] == 0 && myatn == 4 ) {
								if ( myatt < pfshott [ myatn - 3 , 0] - 8 ) {
									anic = 36;
								} else if ( myatt < pfshott [ myatn - 3 , 0] - 6 ) {
									anic = 37;
								} else if ( myatt < pfshott [ myatn - 3 , 0] - 4 ) {
									anic = 38;
								} else if ( myatt < pfshott [ myatn - 3 , 0] - 2 ) {
									anic = 39;
								} else if ( myatt < pfshott [ myatn - 3 , 0] ) {
									anic = 40;
								} else if ( myatt < pfshott [ myatn - 3 , 0] + 50 ) {
									if ( ( myatt - pfshott [ myatn - 3 , 0] ) % 4 < 2 ) {
										anic = 60;
									} else {
										anic = 61;
									}
								} else if ( myatt < pfshott [ myatn - 3 , 0] + 100 ) {
									if ( ( myatt - pfshott [ myatn - 3 , 0] ) % 4 < 2 ) {
										anic = 62;
									} else {
										anic = 63;
									}
								} else if ( myatt < pfshott [ myatn - 3 , 0] + 150 ) {
									if ( ( myatt - pfshott [ myatn - 3 , 0] ) % 4 < 2 ) {
										anic = 64;
									} else {
										anic = 65;
									}
								} else {
									anic = 41;
								}
							} else {
								if ( Game_WarpJudge . mychara [myid] == 1 && ( myatn == 1 || myatn == 4 ) ) {
									switch ( myath ) {
									case 0:
										if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
											anic = 36;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
											anic = 37;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
											anic = 38;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
											anic = 39;
										} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
											anic = 40;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 1 ) {
											anic = 41;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 2 ) {
											anic = 40;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 3 ) {
											anic = 39;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 4 ) {
											anic = 38;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 5 ) {
											anic = 37;
										} else {
											anic = 36;
										}
										break;
									case 1:
										if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
											anic = 60;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
											anic = 61;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
											anic = 62;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
											anic = 63;
										} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
											anic = 64;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 1 ) {
											anic = 65;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 2 ) {
											anic = 64;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 3 ) {
											anic = 63;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 4 ) {
											anic = 62;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 5 ) {
											anic = 61;
										} else {
											anic = 60;
										}
										break;
									case 3:
										if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
											anic = 36;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
											anic = 37;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
											anic = 38;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
											anic = 54;
										} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
											anic = 55;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 1 ) {
											anic = 56;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 2 ) {
											anic = 55;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 3 ) {
											anic = 54;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 4 ) {
											anic = 38;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 5 ) {
											anic = 37;
										} else {
											anic = 36;
										}
										break;
									case 2:
									case 4:
										if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
											anic = 36;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
											anic = 37;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
											anic = 38;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
											anic = 57;
										} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
											anic = 58;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 1 ) {
											anic = 59;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 2 ) {
											anic = 58;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 3 ) {
											anic = 57;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 4 ) {
											anic = 38;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 5 ) {
											anic = 37;
										} else {
											anic = 36;
										}
										break;
									}
								} else if ( Game_WarpJudge . mychara [myid] == 1 && myatn == 2 ) {
									if ( myatt < pfshott [ myatn - 1 , 0] ) {
										anic = 60;
									} else if ( myatt < pfshott [ myatn - 1 , 0] + 4 ) {
										anic = 41;
									} else if ( myatt < pfshott [ myatn - 1 , 0] + 8 ) {
										anic = 74;
									} else {
										anic = 75;
									}
								} else if ( Game_WarpJudge . mychara [myid] == 1 && myatn == 3 ) {
									if ( myatt < pfshott [ myatn - 1 , 0] ) {
										anic = 60;
									} else if ( myatt < pfshott [ myatn - 1 , 0] + 2 ) {
										anic = 41;
									} else if ( myatt < pfshott [ myatn - 1 , 0] + 6 ) {
										anic = 76;
									} else {
										anic = 74;
									}
								} else {
									if ( ( Game_WarpJudge . mychara [myid] == 2 && ( myatn == 1 || myatn == 2 ) ) ) {
										if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
											anic = 36;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
											anic = 37;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
											anic = 38;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
											anic = 39;
										} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
											anic = 40;
										} else {
											anic = 41;
										}
									}  else if ( Game_WarpJudge . mychara [myid] == 2 && myatn == 3 ) {
										if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
											anic = 54;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
											anic = 55;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
											anic = 56;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
											anic = 57;
										} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
											anic = 58;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 20 ) {
											anic = 59;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 22 ) {
											anic = 60;
										} else {
											anic = 54;
										}
									} else if ( Game_WarpJudge . mychara [myid] == 2 && myatn == 4 ) {
										if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
											anic = 61;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
											anic = 62;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
											anic = 63;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
											anic = 64;
										} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
											anic = 65;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 18 ) {
											anic = 66;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 20 ) {
											anic = 67;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 22 ) {
											anic = 36;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 24 ) {
											anic = 37;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 26 ) {
											anic = 38;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 28 ) {
											anic = 39;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 30 ) {
											anic = 68;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 31 ) {
											anic = 69;
										} else {
											anic = 70;
										}
									} else if ( Game_WarpJudge . mychara [myid] == 3 && myatn == 1 ) {
										if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
											anic = 36;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
											anic = 37;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
											anic = 38;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
											anic = 39;
										} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
											anic = 40;
										} else {
											anic = 41;
										}
									} else if ( Game_WarpJudge . mychara [myid] == 3 && myatn == 2 ) {
										if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
											anic = 54;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
											anic = 55;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
											anic = 56;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
											anic = 57;
										} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
											anic = 58;
										} else {
											anic = 41;
										}
									} else {
										if ( Game_WarpJudge . mychara [myid] == 3 && ( myatn == 3 || myatn == 4 ) ) {
											if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
												anic = 59;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
												anic = 60;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
												anic = 61;
											} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
												anic = 62;
											} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
												anic = 63;
											} else {
												anic = 64;
											}
										} else {
											anit [ 0 ] = 600;
											if ( myh == 1 ) {
												anit [ 1 ] = 7;
											} else {
												anit [ 1 ] = 0;
											}
											anit [ 2 ] = -1;
											// Air pose: anit[3], set to 6 by a jump, shows 11 for
											// three frames and then 12 while rising, floored at 3.
											// Falling counts it down to 0, showing 11 until it
											// reaches 0 and then 13. A fall that did not start
											// with a jump begins at -1 and shows 13 at once.
											if ( mycvy >= 0 ) {
												if ( anit [ 3] > 3 ) {
													anic = 11;
												} else {
													anic = 12;
												}
												anit [ 3 ] = Mathf . Max ( anit [ 3] - 1 , 3 );
											} else {
												if ( anit [ 3] > 0 ) {
													anic = 11;
												} else {
													anic = 13;
												}
												anit [ 3 ] = Mathf . Max ( anit [ 3] - 1 , 0 );
											}
											anit [ 4 ] = -1;
											anit [ 5 ] = -1;
										}
									}
								}
							}
						} else if ( myj == 2 ) {
							if ( myatn != 0 ) {
								anit [ 0 ] = 600;
								if ( myh == 1 ) {
									anit [ 1 ] = 7;
								} else {
									anit [ 1 ] = 0;
								}
								anit [ 2 ] = -1;
								anit [ 3 ] = -1;
								anit [ 4 ] = -1;
								anit [ 5 ] = -1;
							}
							if ( Game_WarpJudge . mychara [myid] == 0 && myatn == 1 ) {
								if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
									anic = 48;
								} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
									anic = 49;
								} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
									anic = 50;
								} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
									anic = 51;
								} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
									anic = 52;
								} else {
									anic = 53;
								}
							} else {
								if ( Game_WarpJudge . mychara [myid] == 1 && myatn == 1 ) {
									switch ( myath ) {
									case 0:
										if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
											anic = 48;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
											anic = 49;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
											anic = 50;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
											anic = 51;
										} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
											anic = 52;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 1 ) {
											anic = 53;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 2 ) {
											anic = 52;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 3 ) {
											anic = 51;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 4 ) {
											anic = 50;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 5 ) {
											anic = 49;
										} else {
											anic = 48;
										}
										break;
									case 1:
									case 3:
										if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
											anic = 48;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
											anic = 49;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
											anic = 50;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
											anic = 68;
										} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
											anic = 69;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 1 ) {
											anic = 70;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 2 ) {
											anic = 69;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 3 ) {
											anic = 68;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 4 ) {
											anic = 50;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 5 ) {
											anic = 49;
										} else {
											anic = 48;
										}
										break;
									case 2:
									case 4:
										if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
											anic = 48;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
											anic = 49;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
											anic = 50;
										} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
											anic = 71;
										} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
											anic = 72;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 1 ) {
											anic = 73;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 2 ) {
											anic = 72;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 3 ) {
											anic = 71;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 4 ) {
											anic = 50;
										} else if ( myatt < pfshott [ myatn - 1 , 0] + 5 ) {
											anic = 49;
										} else {
											anic = 48;
										}
										break;
									}
								} else if ( Game_WarpJudge . mychara [myid] == 2 && myatn == 1 ) {
									if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
										anic = 48;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
										anic = 49;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
										anic = 50;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
										anic = 51;
									} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
										anic = 52;
									} else {
										anic = 53;
									}
								} else if ( Game_WarpJudge . mychara [myid] == 3 && myatn == 1 ) {
									if ( myatt < pfshott [ myatn - 1 , 0] - 8 ) {
										anic = 48;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 6 ) {
										anic = 49;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 4 ) {
										anic = 50;
									} else if ( myatt < pfshott [ myatn - 1 , 0] - 2 ) {
										anic = 51;
									} else if ( myatt < pfshott [ myatn - 1 , 0] ) {
										anic = 52;
									} else {
										anic = 53;
									}
								} else {
									anit [ 0 ] = 600;
									if ( myh == 1 ) {
										anit [ 1 ] = 7;
									} else {
										anit [ 1 ] = 0;
									}
									anit [ 2 ] = -1;
									anit [ 3 ] = -1;
									anit [ 4 ] = -1;
									anit [ 5 ] = -1;
									// The ladder pose follows myladt, and counts at about the same
									// height within the tile share a sprite whether climbing or
									// descending. Codes 116 to 122 draw Chr[16] to Chr[22]
									// mirrored. The table is chosen by whether mylad has any 0x03
									// bit.
									if ( ( mylad & 0x03 ) == 0 ) {
										switch ( myladt ) {
										case -1:
										case 0:
										case 1:
											anic = 15;
											break;
										case -15:
										case -14:
										case 2:
										case 3:
											anic = 122;
											break;
										case -13:
										case -12:
										case 4:
										case 5:
											anic = 121;
											break;
										case -11:
										case -10:
										case 6:
										case 7:
											anic = 120;
											break;
										case -9:
										case -8:
										case 8:
										case 9:
											anic = 116;
											break;
										case -7:
										case -6:
										case 10:
										case 11:
											anic = 19;
											break;
										case -5:
										case -4:
										case 12:
										case 13:
											anic = 18;
											break;
										case -3:
										case -2:
										case 14:
										case 15:
											anic = 17;
											break;
										}
									} else {
										switch ( myladt ) {
										case -1:
										case 0:
										case 1:
											anic = 16;
											break;
										case -15:
										case -14:
										case 2:
										case 3:
											anic = 119;
											break;
										case -13:
										case -12:
										case 4:
										case 5:
											anic = 118;
											break;
										case -11:
										case -10:
										case 6:
										case 7:
											anic = 117;
											break;
										case -9:
										case -8:
										case 8:
										case 9:
											anic = 116;
											break;
										case -7:
										case -6:
										case 10:
										case 11:
											anic = 19;
											break;
										case -5:
										case -4:
										case 12:
										case 13:
											anic = 18;
											break;
										case -3:
										case -2:
										case 14:
										case 15:
											anic = 17;
											break;
										}
									}
								}
							}
						}
						// anic % 100 picks the sprite and the hundreds give the base flips. Facing
						// left then toggles the horizontal flip by XOR, so pre-mirrored codes face
						// the other way.
						mySR.sprite = Chr [ anic % 100 ];
						mySR.flipX = ( anic / 100 % 2 == 1 );
						mySR.flipY = ( anic / 200 % 2 == 1 );
						mySR.flipX = ( mySR.flipX ) ^ ( myh == -1 );
					}
				}
			}
		}
	}

	/// <summary>
	/// Applies the character in Game_WarpJudge.mychara[myid]. It first calls bgWJ.ChangeMyChr and
	/// builds b_Chr on the first call. It then either destroys player 1's object when its character
	/// is -1, or sets movement constants, attack timings, gauge costs, sprites, probes, the LiftCol
	/// child and the collider, finishing upright. It reads myid, so SetID must run first.
	/// </summary>
	public void SetChara () {
		int i;
		bgWJ . ChangeMyChr(myid);
		// The eight tables are built once across all instances from every sprite under
		// Resources/Images/gchara, looked up by name prefix and index. The sizes 66, 77, 71 and 65
		// repeat for each player.
		if ( b_Chr . Count == 0 ) {
			Sprite [ ] gcharaChr = Resources . LoadAll < Sprite > ( "Images/gchara/" );
			Sprite [ ] plChr = new Sprite [ 66 ];
			for ( i = 0 ; i < 66 ; i ++ ) {
				// Array.Find returns null when a name is missing, which leaves that slot empty.
				plChr [ i ] = Array . Find < Sprite > ( gcharaChr , sprite => sprite . name . Equals ( "pl00_" + i . ToString ( ) ) );
			}
			b_Chr . Add ( plChr );
			plChr = new Sprite [ 77 ];
			for ( i = 0 ; i < 77 ; i ++ ) {
				plChr [ i ] = Array . Find < Sprite > ( gcharaChr , sprite => sprite . name . Equals ( "pl01_" + i . ToString ( ) ) );
			}
			b_Chr . Add ( plChr );
			plChr = new Sprite [ 71 ];
			for ( i = 0 ; i < 71 ; i ++ ) {
				plChr [ i ] = Array . Find < Sprite > ( gcharaChr , sprite => sprite . name . Equals ( "pl02_" + i . ToString ( ) ) );
			}
			b_Chr . Add ( plChr );
			plChr = new Sprite [ 65 ];
			for ( i = 0 ; i < 65 ; i ++ ) {
				plChr [ i ] = Array . Find < Sprite > ( gcharaChr , sprite => sprite . name . Equals ( "pl03_" + i . ToString ( ) ) );
			}
			b_Chr . Add ( plChr );
			plChr = new Sprite [ 66 ];
			for ( i = 0 ; i < 66 ; i ++ ) {
				plChr [ i ] = Array . Find < Sprite > ( gcharaChr , sprite => sprite . name . Equals ( "pl04_" + i . ToString ( ) ) );
			}
			b_Chr . Add ( plChr );
			plChr = new Sprite [ 77 ];
			for ( i = 0 ; i < 77 ; i ++ ) {
				plChr [ i ] = Array . Find < Sprite > ( gcharaChr , sprite => sprite . name . Equals ( "pl05_" + i . ToString ( ) ) );
			}
			b_Chr . Add ( plChr );
			plChr = new Sprite [ 71 ];
			for ( i = 0 ; i < 71 ; i ++ ) {
				plChr [ i ] = Array . Find < Sprite > ( gcharaChr , sprite => sprite . name . Equals ( "pl06_" + i . ToString ( ) ) );
			}
			b_Chr . Add ( plChr );
			plChr = new Sprite [ 65 ];
			for ( i = 0 ; i < 65 ; i ++ ) {
				plChr [ i ] = Array . Find < Sprite > ( gcharaChr , sprite => sprite . name . Equals ( "pl07_" + i . ToString ( ) ) );
			}
			b_Chr . Add ( plChr );
		}



		if ( myid == 1 && Game_WarpJudge . mychara [myid] == -1 ) {
			Destroy ( this . gameObject );
		} else {
			switch ( Game_WarpJudge . mychara [myid] ) {
			case 0:
				pfjh = 26.0F;
				pffd = 0.25F;
				pfrs = 3;
				pfrd = 3 * ( 1 / 16F );
				pfshott = new int [ , ]{
									{ 10 , 16 } ,	//たっくん射撃
									{ 10 , 16 } ,	//たっくん特射１
									{ 10 , 16 } ,	//たっくん特射２
									{ 10 + 150 , 202 }	//たっくんなぎはら〜
							};
				// Base gauge costs: indices 0 to 2 are the prices of attacks 2 to 4 as Update
				// reads them, and index 3 is scaled along with them. They are written fresh before
				// the level multiplier below, so repeated calls do not compound. Character 0 on
				// level 0 costs 120, 200 and 560.
				Game_WarpJudge . myskillm [myid , 0] = 3;
				Game_WarpJudge . myskillm [myid , 1] = 5;
				Game_WarpJudge . myskillm [myid , 2] = 14;
				Game_WarpJudge . myskillm [myid , 3] = 24;
				px = 0;
				py = -4;
				w = 16;
				h = 24;
				// Nine probe offsets around a 16 x 24 box from (-8, -16) to (7, 7), with the last
				// at (0, -4); the insets after the switch pull some of them inward.
				bghx = new float [ ]
				{
					-8F , 7F , -8F , 7F , -8F , -8F , 7F , 7F , 0F
				};
				bghy = new float [ ]
				{
					-16F , -16F , 7F , 7F , - 16F , 7F , -16F , 7F , -4F
				};

				// Copies this character's table from b_Chr[myid * 4 + character]; the loop bound
				// must match the size of the table built above.
				for ( i = 0 ; i < 66 ; i ++ ) {
					Chr [ i ] = b_Chr [ myid * 4 + Game_WarpJudge . mychara [myid] ] [ i];
				}
				break;
			case 1:
				pfjh = 29.0F;
				pffd = 0.25F;
				pfrs = 2.75F;
				pfrd = 2.75F * ( 1 / 16F );
				pfshott = new int [ , ]{
									{ 10 , 17 } ,	//あーちゃん弓
									{ 6 , 24 } ,	//あーちゃん特射１
									{ 6 , 16 } ,	//あーちゃんアスト１
									{ 15 , 28 }	//あーちゃん怪我
							};
				Game_WarpJudge . myskillm [myid , 0] = 3;
				Game_WarpJudge . myskillm [myid , 1] = 6;
				Game_WarpJudge . myskillm [myid , 2] = 14;
				Game_WarpJudge . myskillm [myid , 3] = 24;
				px = 0;
				py = -4;
				w = 16;
				h = 24;
				bghx = new float [ ]
				{
					-8F , 7F , -8F , 7F , -8F , -8F , 7F , 7F , 0F
				};
				bghy = new float [ ]
				{
					-16F , -16F , 7F , 7F , - 16F , 7F , -16F , 7F , -4F
				};
				for ( i = 0 ; i < 77 ; i ++ ) {
					Chr [ i ] = b_Chr [ myid * 4 + Game_WarpJudge . mychara [myid] ] [ i];
				}
				break;
			case 2:
				pfjh = 23.0F;
				pffd = 0.25F;
				pfrs = 3.5F;
				pfrd = 3.5F * ( 1 / 16F );
				pfshott = new int [ , ]{
									{ 10 , 12 } ,	//みーこビーム
									{ 10 , 16 } ,	//みーこ特射１
									{ 10 , 36 } ,	//みーこ特射２
									{ 15 , 48 }	//みーこ目
							};
				Game_WarpJudge . myskillm [myid , 0] = 3;
				Game_WarpJudge . myskillm [myid , 1] = 6;
				Game_WarpJudge . myskillm [myid , 2] = 12;
				Game_WarpJudge . myskillm [myid , 3] = 24;
				px = 0;
				py = -4;
				w = 16;
				h = 24;
				bghx = new float [ ]
				{
					-8F , 7F , -8F , 7F , -8F , -8F , 7F , 7F , 0F
				};
				bghy = new float [ ]
				{
					-16F , -16F , 7F , 7F , - 16F , 7F , -16F , 7F , -4F
				};
				for ( i = 0 ; i < 71 ; i ++ ) {
					Chr [ i ] = b_Chr [ myid * 4 + Game_WarpJudge . mychara [myid] ] [ i];
				}
				break;
			case 3:
				pfjh = 23.0F;
				pffd = 0.25F;
				pfrs = 2.25F;
				pfrd = 2.25F * ( 1 / 16F );
				pfshott = new int [ , ]{
									{ 10 , 20 } ,	//きったん剣
									{ 10 , 20 } ,	//きったん特射１
									{ 15 , 37 + 4 } ,	//きったん特射２
									{ 35 , 53 }	//きったんうま
							};
				Game_WarpJudge . myskillm [myid , 0] = 3;
				Game_WarpJudge . myskillm [myid , 1] = 5;
				Game_WarpJudge . myskillm [myid , 2] = 18;
				Game_WarpJudge . myskillm [myid , 3] = 24;
				px = 0;
				py = -4;
				w = 16;
				h = 24;
				bghx = new float [ ]
				{
					-8F , 7F , -8F , 7F , -8F , -8F , 7F , 7F , 0F
				};
				bghy = new float [ ]
				{
					-16F , -16F , 7F , 7F , - 16F , 7F , -16F , 7F , -4F
				};
				for ( i = 0 ; i < 65 ; i ++ ) {
					Chr [ i ] = b_Chr [ myid * 4 + Game_WarpJudge . mychara [myid] ] [ i];
				}
				break;
			}

			// Gauge costs scale by level: ×40, ×48, ×48 and ×56 for levels 0 to 3, while other
			// levels keep the base values.
			switch ( Game_WarpJudge . level ) {
			case 0:
				for ( i = 0 ; i < 4 ; i ++ ) {
					Game_WarpJudge . myskillm [myid , i] *= 40;
				}
				break;
			case 1:
				for ( i = 0 ; i < 4 ; i ++ ) {
					Game_WarpJudge . myskillm [myid , i] *= 48;
				}
				break;
			case 2:
				for ( i = 0 ; i < 4 ; i ++ ) {
					Game_WarpJudge . myskillm [myid , i] *= 48;
				}
				break;
			case 3:
				for ( i = 0 ; i < 4 ; i ++ ) {
					Game_WarpJudge . myskillm [myid , i] *= 56;
				}
				break;
			}

			// Insets: probes 0 and 1 narrow to -6..5, probes 2 and 3 to -4..3, and probes 4 to 7
			// move 4 inward vertically, ending at -12 and 3.
			bghx [ 0 ] += 2;
			bghx [ 1 ] -= 2;
			bghx [ 2 ] += 4;
			bghx [ 3 ] -= 4;
			bghy [ 4 ] += 4;
			bghy [ 5 ] -= 4;
			bghy [ 6 ] += 4;
			bghy [ 7 ] -= 4;
			// The LiftCol child sits centred under the foot probes: x = (-6 + 5 + 1) / 2 = 0 and y
			// = (-16 - 16) / 2 - 1 = -17, with size 12 x 1 from |6 + 5| + 1.
			transform . Find ( "LiftCol" ) . localPosition = new Vector3 ( ( bghx [0] + bghx [1] + 1 ) / 2 , ( bghy [0] + bghy [1] ) / 2 - 1 , 0 );
			transform . Find ( "LiftCol" ) . GetComponent < BoxCollider2D > ( ) . size = new Vector2 ( Mathf . Abs ( -bghx [0] + bghx [1] ) + 1 , 1 );

			// The collider shrinks on easier levels: 8 x 16 on level 0, 12 x 20 on level 1 and 16
			// x 24 otherwise. The crouch code applies the same reductions to height.
			switch ( Game_WarpJudge . level ) {
			case 0:
				w -= 8;
				h -= 8;
				break;
			case 1:
				w -= 4;
				h -= 4;
				break;
			}

			this . GetComponent < BoxCollider2D > ( ) . offset = new Vector2 ( px , py );
			this . GetComponent < BoxCollider2D > ( ) . size = new Vector2 ( w , h );
			mys = false;
		}

	}

	/// <summary>
	/// Prepares the player for a start or restart. On the first call, while mySR is still null, it
	/// resolves components and scene objects; it then reapplies the character, clears all action
	/// state and places the player. Without joinf, startx and starty are tile coordinates with rows
	/// counted from the top. With joinf they are raw world coordinates, and the player enters with
	/// 120 invincibility frames and an upward 3.75 in the entry state.
	/// </summary>
	public void ResetStatus ( bool joinf , float startx , float starty , int starth ) {
		if ( mySR == null ) {
			SHB = new Game_SpHitBG ( );
			mySR = GetComponent < SpriteRenderer > ( );
			myBC = GetComponent < BoxCollider2D > ( );
			enpEB = GameObject . Find ( "EnemyParent" ) . GetComponent < Game_EnemyBorn > ( );
			bgWJ = GameObject . Find ( "BGParent_Main" ) . GetComponent < Game_WarpJudge > ( );
			soundM = GameObject . Find ( "SoundManager" ) . GetComponent < SoundManager > ( );
		}
		SetChara ( );
		myatn = 0;
		myath = 0;
		myatt = 0;
		myatid = 0;
		mydamn = 0;
		mydamt = 0;
		mymutd = 0;
		mydie = 0;
		myj = 0;
		myj_hojoc = 0;
		mydj = true;
		mys = false;
		myladt = 0;
		myjoin = false;
		mylad = 0;
		myh = starth;
		// Tile to world: the column centre is startx * 16 + 8, and rows flip, so with fldh 15,
		// starty 0 gives (15 - 1 - 0) * 16 + 16 = 240.
		myx = startx * 16F + 8;
		myy = ( ( Game_StageInit . fldh - 1 ) - starty ) * 16F + 16F;
		myvx = 0;
		myvy = 0;
		mycvx = 0;
		mycvy = 0;
		mylift = null;
		mybv = false;
		myj_hojoc = 0;
		for ( int a = 0 ; a < 5 ; a ++ ) {
			btn_hojoc [ a] = 0;
		}
		if ( joinf ) {
			mymutd = 120;
			myjoin = true;
			mycvy = 3.75F;
			myx = startx;
			myy = starty;
		}
	}

	/// <summary>
	/// Lets other code trigger the jump pose by setting anit[3] to 6, as a jump does.
	/// </summary>
	public void SetAnit_Jump ( ) {
		anit [ 3 ] = 6;
	}

	/// <summary>
	/// Sets anit[4] to 3, the counter that shows pose 14 while idle or walking on the ground;
	/// landing on a lift sets the same value.
	/// </summary>
	public void SetAnit_Squat ( ) {
		anit [ 4 ] = 3;
	}

	public void SetID ( int val ) {
		myid = val;
	}

	public void SetAttackNum ( int val ) {
		myatn = val;
	}

	public void SetAttackHoko ( int val ) {
		myath = val;
	}

	public void SetAttackTime ( int val ) {
		myatt = val;
	}

	public void SetAttackID ( int val ) {
		myatid = val;
	}

	public void SetDamageNum ( int val ) {
		mydamn = val;
	}

	public void SetDamageTime ( int val ) {
		mydamt = val;
	}

	public void SetMuteki ( int val ) {
		mymutd = val;
	}

	public void SetDie ( int val ) {
		mydie = val;
	}

	public void SetJump ( int val ) {
		myj = val;
	}

	public void SetDoubleJump ( bool val ) {
		mydj = val;
	}

	public void SetSquat ( bool val ) {
		mys = val;
	}

	public void SetLadderTime ( int val ) {
		myladt = val;
	}

	public void SetJoin ( bool val ) {
		myjoin = val;
	}

	public void SetLake ( int val ) {
		mylake = val;
	}

	/// <summary>
	/// The value is consumed and zeroed by the next Update, so callers must set it on every frame
	/// the conveyor acts.
	/// </summary>
	public void SetConveyor ( int val ) {
		myconv = val;
	}

	/// <summary>
	/// Ladder bits read by the next ladder check; Update never clears them itself.
	/// </summary>
	public void SetLadder ( int val ) {
		mylad = val;
	}

	public void SetHoko ( int val ) {
		myh = val;
	}

	/// <summary>
	/// Writes world coordinates; the transform catches up on the next simulated frame.
	/// </summary>
	public void SetPos ( Vector2 val ) { 
		myx = val . x;
		myy = val . y;
	}

	public void SetVec ( Vector2 val ) {
		myvx = val . x;
		myvy = val . y;
	}

	public void SetCVec ( Vector2 val ) {
		mycvx = val . x;
		mycvy = val . y;
	}

	/// <summary>
	/// A non-null lift is treated as standing on it in the next Update.
	/// </summary>
	public void SetLift ( GameObject val ) {
		mylift = val;
	}

	public int GetID ( ) {
		return myid;
	}

	/// <summary>
	/// Exposes the gravity step pffd.
	/// </summary>
	public float GetPfFallDash ( ) {
		return pffd;
	}

	public int GetAttackNum ( ) {
		return myatn;
	}

	public int GetAttackHoko ( ) {
		return myath;
	}

	public int GetAttackTime ( ) {
		return myatt;
	}

	public int GetAttackID ( ) {
		return myatid;
	}

	public int GetDamageNum ( ) {
		return mydamn;
	}

	public int GetDamageTime ( ) {
		return mydamt;
	}

	public int GetMuteki ( ) {
		return mymutd;
	}

	public int GetDie ( ) {
		return mydie;
	}

	public int GetJump ( ) {
		return myj;
	}

	public bool GetDoubleJump ( ) {
		return mydj;
	}

	public bool GetSquat ( ) {
		return mys;
	}

	public int GetLadderTime ( ) {
		return myladt;
	}

	public bool GetJoin ( ) {
		return myjoin;
	}

	public int GetLake ( ) {
		return mylake;
	}

	public int GetConveyor ( ) {
		return myconv;
	}

	public int GetLadder ( ) {
		return mylad;
	}

	public int GetHoko ( ) {
		return myh;
	}

	public Vector2 GetPos ( ) {
		return new Vector2 ( myx, myy );
	}

	public Vector2 GetVec ( ) {
		return new Vector2 ( myvx , myvy );
	}

	public Vector2 GetCVec ( ) {
		return new Vector2 ( mycvx , mycvy );
	}

	public GameObject GetLift ( ) {
		return mylift;
	}

	/// <summary>
	/// Returns the jump press buffer btn_hojoc[0]; a value above 0 means a jump press is still
	/// pending.
	/// </summary>
	public int GetBtnHojoDoor ( ) {
		return btn_hojoc [ 0 ];
	}

	/// <summary>
	/// Arguments 0 to 3 return the collider's x offset, y offset, width and height as last read or
	/// set; any other value returns 0.
	/// </summary>
	public float GetColP ( int pt ) {
		if ( pt == 0 ) {
			return px;
		} else	if ( pt == 1 ) {
			return py;
		} else	if ( pt == 2 ) {
			return w;
		} else	if ( pt == 3 ) {
			return h;
		} else {
			return 0;
		}
	}

	/// <summary>
	/// Shares the collision helper, including the ret_ results of its last call.
	/// </summary>
	public Game_SpHitBG GetSHB ( ) {
		return SHB;
	}

}
