/*
 * Drives a title-screen menu made of nine panels, one shown at a time, chosen by ChangeMenu and
 * tracked in the three-entry menun state (panel, sub-mode, step). Each Update frame spawns
 * background enemies, scrolls this object and animates an idle sprite. It then routes clicks or
 * SelectCircleCtrl presses through a 2D overlap test, where the hit tag (Button_0 to Button_8)
 * together with the current panel picks the action. Settings go into the statics on
 * Title_ButtonCtrl and are persisted with PlayerPrefs, while choosing a save file fills the
 * Game_WarpJudge statics. Choosing a file, or Button_2 on the main panel, sets pbn; input then
 * stops, and a countdown fades out and loads the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TitleSel_ButtonCtrl : MonoBehaviour {
	/// <summary>
	/// Panels are looked up by name in Start, and this order defines every panel number that
	/// menun[0], ChangeMenu and Update use.
	/// </summary>
	private GameObject[] menuGO = new GameObject[9];
	/// <summary>
	/// Sound test selections: bgmtrack runs 0 to 15, where 0 means silence, and setrack runs 0 to
	/// 57. Both keep their values when panel 8 is left and reopened.
	/// </summary>
	private int bgmtrack;
	private int setrack;

	/// <summary>
	/// pbn is the pending scene change (-1 none, 0 map, 1 title) and pbc its frame countdown. deln
	/// is the file slot armed for deletion (-1 none) and delt the frames its button has been held.
	/// grc counts idle frames on the main panel, and enbc counts down to the next enemy spawn.
	/// </summary>
	private int pbn, pbc, deln, delt, grc, enbc;

	/// <summary>
	/// Horizontal scroll position in hundredths of a world unit, wrapped by Update between about
	/// -200 and -440.
	/// </summary>
	private float scrx;

    private Vector2 tp;
    private Collider2D col;
    /// <summary>
    /// Converts between stored key or pad index numbers and KeyCode values or display strings.
    /// </summary>
    private KeyCodeSetter configKCS = new KeyCodeSetter();

	/// <summary>
	/// Index 0 is the resting sprite and indexes 1 to 4 are the idle animation frames, so at least
	/// five entries are needed.
	/// </summary>
	public Sprite[] grapChr;
    /// <summary>
    /// Only colliders on these layers are hit by the click tests.
    /// </summary>
    public LayerMask ckLM;

	private SpriteRenderer grapSR;

	/// <summary>
	/// menun[0] is the active panel, menun[1] its sub-mode (config set 0 to 3) and menun[2] the
	/// current step. Only ChangeMenu writes it.
	/// </summary>
	private int[] menun = new int[3];

	private SoundManager soundM;

	// Use this for initialization
	void Start () {
		menuGO[0] = GameObject.Find("Menu_Main");
		menuGO[1] = GameObject.Find("Menu_File");
		menuGO[2] = GameObject.Find("Menu_Option_A");
		menuGO[3] = GameObject.Find("Menu_Option_P");
		menuGO[4] = GameObject.Find("Menu_KConfig");
		menuGO[5] = GameObject.Find("Menu_KConfigQ");
		menuGO[6] = GameObject.Find("Menu_KConfiging");
		menuGO[7] = GameObject.Find("Menu_Volume");
		menuGO[8] = GameObject.Find("Menu_STest");

		grapSR = menuGO[0].transform.Find("Menu_B").Find("Menu_G").GetComponent<SpriteRenderer>();

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

		// Title track 0 is started only when nothing is playing yet, so music that is already
		// running continues without a restart.
		if(soundM.bgmCheck() == false){
			soundM.bgmPlay(0, 0.25f * Title_ButtonCtrl.bgmvol);
		}

		grc = 0;
		// The first enemy appears after 5 to 99 frames, later ones every 60 to 99, because integer
		// Random.Range excludes its upper bound.
		enbc = Random.Range(5, 100);
		scrx = -200f;

		bgmtrack = 0;
		setrack = 0;

		// pbc starts at 46 so that the first countdown frame brings it to 45, which starts the
		// fade.
		pbn = -1;
		pbc = 46;
		deln = -1;
		delt = 0;

		// Shows the main panel and sets menun before the first Update.
		ChangeMenu(0, 0, 0);

		FadeChange.isFadeIn = true;

	}

	// Update is called once per frame
	void Update () {
		int i, j, ei;

        //アイコンキー用初期化
        ei = -1;

		enbc --;

		if(enbc < 0){
			GameObject enobj = Instantiate(Resources.Load("Prefabs/TitleSel_Enemy") as GameObject);
			// enh comes out as -1 or 1. Spawn x is -2.12 times enh, so enh 1 starts at -2.12 and
			// enh -1 at 2.12. Speed is 0.5 to 1.5 and y is -1.04 to 1.03.
			enobj.GetComponent<TitleSel_EnemyCtrl>().enh = Random.Range(0,2) * 2 - 1;
			enobj.GetComponent<TitleSel_EnemyCtrl>().ensp = Random.Range(4, 13) * 0.125f;
			enobj.transform.position = new Vector3(-2.12f * enobj.GetComponent<TitleSel_EnemyCtrl>().enh, Random.Range(-104, 104) * 0.01f, 0);
			enbc = Random.Range(60, 100);
		}

		// Moves 0.1875 hundredths per frame. On reaching -440 it jumps back by 240, so the loop
		// spans 2.4 units and repeats every 1280 frames.
		scrx -= 3f * 0.0625f;
		if(scrx <= -440f){
			scrx += 240f;
		}
		transform.position = new Vector3(scrx * 0.01f, -1.2f, 0);

		//アニメ
        if (menun[0] == 0){
			// After 1800 frames on the main panel the sound plays once, and the sprite cycles
			// through frames 1 to 4, each held 4 frames. For example, grc 1805 gives (5/4)%4+1 =
			// 2. Leaving the panel resets grc and the resting sprite, so the wait restarts on
			// return.
			grc ++;
			if(grc >= 1800){
				if(grc == 1800){
					soundM.sePlay(57, 0.375f * Title_ButtonCtrl.sevol);
				}
				grapSR.sprite = grapChr[Mathf.FloorToInt((grc - 1800) / 4) % 4 + 1];
			}
		}else{
			if(grc > 0){
				grc = 0;
				grapSR.sprite = grapChr[0];
			}
		}


		// Pressは最優先
		if(pbn == -1){

			// Input is read only while no scene change is pending. Panel 6 captures a binding from
			// any key press instead of from clicks.
			if(menun[0] == 6){

				if(Input.anyKeyDown){
                    ei = -1;
					switch(menun[1]){
						case 0:case 1:
							// For keyboard sets 0 and 1, the first key index whose KeyCode went
							// down this frame is taken. A key without an index plays the error
							// sound and ends this frame.
							for(i = 0; i < KeyCodeSetter.b_keyc.Length; i++){
								if(Input.GetKeyDown(configKCS.KNumToKey(i))){
									ei = i;
	                                break;
								}
							}

							//設定されているかどうか
		                    if (ei == -1){
								soundM.sePlay(4, 0.375f * Title_ButtonCtrl.sevol);
		                        return;
		                    }

							// Each of the eight steps has its own confirm sound.
							switch(menun[2]){
								case 0:
									soundM.sePlay(2, 0.375f * Title_ButtonCtrl.sevol);
									break;
								case 1:
									soundM.sePlay(9, 0.375f * Title_ButtonCtrl.sevol);
									break;
								case 2:
									soundM.sePlay(34, 0.375f * Title_ButtonCtrl.sevol);
									break;
								case 3:
									soundM.sePlay(54, 0.375f * Title_ButtonCtrl.sevol);
									break;
								case 4:
									soundM.sePlay(7, 0.375f * Title_ButtonCtrl.sevol);
									break;
								case 5:
									soundM.sePlay(15, 0.375f * Title_ButtonCtrl.sevol);
									break;
								case 6:
									soundM.sePlay(16, 0.375f * Title_ButtonCtrl.sevol);
									break;
								case 7:
									soundM.sePlay(5, 0.375f * Title_ButtonCtrl.sevol);
									break;
							}

			                // The binding is stored at once, but PlayerPrefs are written under
			                // KeyConfig_<set>_<step> only after step 7 completes all eight.
			                // Earlier steps move on to the next step on the same panel.
			                Title_ButtonCtrl.keyconf[menun[1], menun[2]] = ei;
							if(menun[2] == 7){
								for(j = 0; j < 8; j++){
									PlayerPrefs.SetInt("KeyConfig_" + menun[1].ToString() + "_" + j.ToString(), Title_ButtonCtrl.keyconf[menun[1], j]);
								}
								PlayerPrefs.Save();
								ChangeMenu(4, 0, 0);
							}else{
								ChangeMenu(6, menun[1], menun[2] + 1);
							}
						break;

						case 2:case 3:
							//読み取る
							ei = -1;
							// For pad sets 2 and 3 this loop does not break, so if several mapped
							// buttons go down in one frame the highest index wins.
							for(i = 0; i < KeyCodeSetter.b_padc.Length; i++){
								if(Input.GetKeyDown(configKCS.PNumToKey(i))){
									ei = i;
								}
							}
							// Rejects a button already bound to an earlier step of the same set. A
							// rejected or unknown press plays the error sound, and the step stays
							// current.
							for(i = 0; i < menun[2]; i++){
								if(ei == Title_ButtonCtrl.padconf[menun[1] - 2, i]){
									ei = -1;
									break;
								}
							}

			                //設定されているかどうか
		                    if (ei == -1){
								soundM.sePlay(4, 0.375f * Title_ButtonCtrl.sevol);
		                    }else{
								switch(menun[2]){
									case 0:
										soundM.sePlay(7, 0.375f * Title_ButtonCtrl.sevol);
										break;
									case 1:
										soundM.sePlay(15, 0.375f * Title_ButtonCtrl.sevol);
										break;
									case 2:
										soundM.sePlay(16, 0.375f * Title_ButtonCtrl.sevol);
										break;
									case 3:
										soundM.sePlay(5, 0.375f * Title_ButtonCtrl.sevol);
										break;
								}
								// Sets 2 and 3 map to padconf rows 0 and 1. Saving after the
								// fourth step uses KeyConfig_2_* or KeyConfig_3_*, apart from the
								// keyboard sets' keys.
								Title_ButtonCtrl.padconf[menun[1] - 2, menun[2]] = ei;
								if(menun[2] == 3){
									for(j = 0; j < 4; j++){
										PlayerPrefs.SetInt("KeyConfig_" + menun[1].ToString() + "_" + j.ToString(), Title_ButtonCtrl.padconf[menun[1] - 2, j]);
									}
				                    PlayerPrefs.Save();
									ChangeMenu(4, 0, 0);
								}else{
									ChangeMenu(6, menun[1], menun[2] + 1);
								}
							}
						break;
					}
				}
			}else{

				//メニュー
		        if (Input.GetMouseButtonDown(0) || SelectCircleCtrl.GetSelectCircleDown(0)){

		            // When both inputs fire, the mouse position wins. Otherwise the
		            // SelectCircleCtrl position is used as the world point.
		            if (Input.GetMouseButtonDown(0)){
		                //マウス場合
		                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		            }else{
		                //マルチコントローラーの場合
		                tp = SelectCircleCtrl.SelectCirclePosition();
		            }
		            // The same tag means a different action on each panel, so each tag's switch is
		            // keyed by menun[0]. On panel 1, Button_0/2/4/6 load slots 0 to 3 and
		            // Button_1/3/5/7 arm deletion of them. On panel 7, Button_0 to 3 set the BGM
		            // level and Button_4 to 7 set the SE level.
		            col = Physics2D.OverlapPoint(tp,ckLM);
		            if (col != null){
						if(col.gameObject.tag == "Button_0"){
							switch(menun[0]){
								case 0:
									soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
									ChangeMenu(1, 0, 0);
									break;
								case 1:
									SelectFile(0);
									break;
								case 2: case 3:
									soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
									ChangeMenu(4, 0, 0);
									break;
								case 4:
									soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
									ChangeMenu(5, 0, 0);
									break;
								case 5:
									soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
									ChangeMenu(4, 0, 0);
									break;
								case 7:
	                                Title_ButtonCtrl.bgmvol = 0;
									// BGM volume is 0.25 times the level, so levels 0 to 3 give 0,
									// 0.25, 0.5 and 0.75.
									soundM.bgmVolC(0.25f * Title_ButtonCtrl.bgmvol);
									break;
								case 8:
									// Adding 15 modulo 16 steps back with wrap: 0 becomes 15 and 5
									// becomes 4. Track n above 0 plays BGM n-1.
									bgmtrack = (bgmtrack + 15) % 16;
									GameObject.Find("T_Title_1").GetComponent<Text>().text = bgmtrack.ToString("D2");
									break;
							}
						}else if(col.gameObject.tag == "Button_1"){
							switch(menun[0]){
								case 0:
									soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
									// Android and iPhone get panel 2 and all other platforms panel
									// 3. Every return to options repeats this test.
									if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
										ChangeMenu(2, 0, 0);
									}else{
										ChangeMenu(3, 0, 0);
									}
									break;
								case 1:
									// Only arms deletion and clears the hold counter; the
									// countdown runs in the hold check below.
									deln = 0;
									delt = 0;
									break;
								case 2: case 3:
									soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
									ChangeMenu(7, 0, 0);
									break;
								case 4:
									soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
									ChangeMenu(5, 1, 0);
									break;
								case 5:
									soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
									ChangeMenu(6, menun[1], 0);
									break;
								case 7:
									Title_ButtonCtrl.bgmvol = 1;
									soundM.bgmVolC(0.25f * Title_ButtonCtrl.bgmvol);
									break;
								case 8:
									bgmtrack = (bgmtrack + 1) % 16;
									GameObject.Find("T_Title_1").GetComponent<Text>().text = bgmtrack.ToString("D2");
									break;
							}
						}else if(col.gameObject.tag == "Button_2"){
							switch(menun[0]){
								case 0:
									soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
									// From the next frame on, only the countdown branch runs.
									pbn = 1;
									break;
								case 1:
									SelectFile(1);
									break;
								case 2: case 3:
									// BGM stops on entering the sound test, and leaving via
									// Button_6 restarts title track 0.
									soundM.bgmStop();
									soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
									ChangeMenu(8, 0, 0);
									break;
								case 4:
									soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
									ChangeMenu(5, 2, 0);
									break;
								case 7:
									Title_ButtonCtrl.bgmvol = 2;
									soundM.bgmVolC(0.25f * Title_ButtonCtrl.bgmvol);
									break;
								case 8:
                                    if (bgmtrack == 0){
                                        soundM.bgmStop();
                                    }else{
                                        soundM.bgmPlay(bgmtrack - 1, 0.25f * Title_ButtonCtrl.bgmvol);
                                    }
                                    break;
							}
						}else if(col.gameObject.tag == "Button_3"){
							switch(menun[0]){
								case 0:
									break;
								case 1:
									deln = 1;
									delt = 0;
									break;
								case 2: case 3:
									soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
									ChangeMenu(0, 0, 0);
									break;
								case 4:
									soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
									ChangeMenu(5, 3, 0);
									break;
								case 7:
									Title_ButtonCtrl.bgmvol = 3;
									soundM.bgmVolC(0.25f * Title_ButtonCtrl.bgmvol);
									break;
								case 8:
									// Adding 57 modulo 58 steps back through the effects, so 0
									// wraps to 57.
									setrack = (setrack + 57) % 58;
									GameObject.Find("T_Title_3").GetComponent<Text>().text = setrack.ToString("D2");
									break;
							}
						}else if(col.gameObject.tag == "Button_4"){
							switch(menun[0]){
								case 0:
									break;
								case 1:
									SelectFile(2);
									break;
								case 4:
									soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
									if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
										ChangeMenu(2, 0, 0);
									}else{
										ChangeMenu(3, 0, 0);
									}
									break;
								case 7:
									Title_ButtonCtrl.sevol = 0;
									// Previews effect 0 at the new level. SE volume is 0.375 times
									// the level, reaching 1.125 at level 3.
									soundM.sePlay(0, 0.375f * Title_ButtonCtrl.sevol);
									break;
								case 8:
									setrack = (setrack + 1) % 58;
									GameObject.Find("T_Title_3").GetComponent<Text>().text = setrack.ToString("D2");
									break;
							}
						}else if(col.gameObject.tag == "Button_5"){
							switch(menun[0]){
								case 0:
									break;
								case 1:
									deln = 2;
									delt = 0;
									break;
								case 4:
									soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
									// Restores both keyboard rows and both pad rows to fixed
									// defaults, and deletes every stored KeyConfig_0 to
									// KeyConfig_3 entry.
									Title_ButtonCtrl.keyconf = new int[2, 8]{
			                    		{96, 30, 62, 82, 20, 99, 101, 80},
			                    		{51, 45, 47, 49, 46, 44, 48, 52}
			                		};
			                		Title_ButtonCtrl.padconf = new int[2, 4]{
			                    		{3, 2, 5, 8},
			                    		{23, 22, 25, 28},
			                		};
									for (i = 0; i < 2; i++){
										for (j = 0; j < 8; j++){
											PlayerPrefs.DeleteKey("KeyConfig_" + i.ToString() + "_" + j.ToString());
										}
										for (j = 0; j < 4; j++){
											PlayerPrefs.DeleteKey("KeyConfig_" + (i + 2).ToString() + "_" + j.ToString());
										}
									}
				                    PlayerPrefs.Save();
									break;
								case 7:
									Title_ButtonCtrl.sevol = 1;
									soundM.sePlay(0, 0.375f * Title_ButtonCtrl.sevol);
									break;
								case 8:
									// The effect index is passed directly, so setrack must stay
									// within 0 to 57.
									soundM.sePlay(setrack, 0.375f * Title_ButtonCtrl.sevol);
									break;
							}
						}else if(col.gameObject.tag == "Button_6"){
							switch(menun[0]){
								case 0:
									break;
								case 1:
									SelectFile(3);
									break;
								case 7:
									Title_ButtonCtrl.sevol = 2;
									soundM.sePlay(0, 0.375f * Title_ButtonCtrl.sevol);
									break;
								case 8:
									soundM.bgmPlay(0, 0.25f * Title_ButtonCtrl.bgmvol);
									soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
									if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
										ChangeMenu(2, 0, 0);
									}else{
										ChangeMenu(3, 0, 0);
									}
									break;
							}
						}else if(col.gameObject.tag == "Button_7"){
							switch(menun[0]){
								case 0:
									break;
								case 8:
									break;
								case 1:
									deln = 3;
									delt = 0;
									break;
								case 7:
									Title_ButtonCtrl.sevol = 3;
									soundM.sePlay(0, 0.375f * Title_ButtonCtrl.sevol);
									break;
							}
						}else if(col.gameObject.tag == "Button_8"){
							switch(menun[0]){
								case 0:
                                    break;
                                case 8:
                                    break;
                                case 1:
									soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
									ChangeMenu(0, 0, 0);
                                    break;
                                case 7:
									soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
                                    // Volume levels are persisted only here; until this exit they
                                    // live only in the statics.
                                    PlayerPrefs.SetInt("BGMVolume", Title_ButtonCtrl.bgmvol);
                                    PlayerPrefs.SetInt("SEVolume", Title_ButtonCtrl.sevol);
                                    PlayerPrefs.Save();
									if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
										ChangeMenu(2, 0, 0);
									}else{
										ChangeMenu(3, 0, 0);
									}
                                    break;
							}
						}
		            }
		        }else if (Input.GetMouseButtonDown(1) || SelectCircleCtrl.GetSelectCircleDown(1)){
		            // On pad overview sets 2 and 3, adding 20 modulo 40 moves each binding between
		            // 0-19 and 20-39, so 3 becomes 23 and 23 becomes 3. The result is then saved
		            // and the panel redrawn.
		            if(menun[0] == 5){
		                if (menun[1] == 2){
		                    soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
		                    for(i = 0; i < 4; i++){
		                        Title_ButtonCtrl.padconf[0, i] = (Title_ButtonCtrl.padconf[0, i] + 20) % 40;
		                    }
		                    for (i = 0; i < 4; i++){
		                        PlayerPrefs.SetInt("KeyConfig_2_" + i.ToString(), Title_ButtonCtrl.padconf[menun[1] - 2, i]);
		                    }
		                    PlayerPrefs.Save();
		                    ChangeMenu(5, 2, 0);
		                }else if(menun[1] == 3){
		                    soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
		                    for(i = 0; i < 4; i++){
		                        Title_ButtonCtrl.padconf[1, i] = (Title_ButtonCtrl.padconf[1, i] + 20) % 40;
		                    }
		                    for (i = 0; i < 4; i++){
		                        PlayerPrefs.SetInt("KeyConfig_3_" + i.ToString(), Title_ButtonCtrl.padconf[menun[1] - 2, i]);
		                    }
		                    PlayerPrefs.Save();
		                    ChangeMenu(5, 3, 0);
		                }
		            }else if(menun[0] == 8){
				        // In the sound test a right-click picks at random instead: Button_2 draws
				        // BGM 1 to 15 and Button_5 draws effect 0 to 57, and both play at once.
				        if (Input.GetMouseButtonDown(1)){
				            tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				        }else{
				            tp = SelectCircleCtrl.SelectCirclePosition();
				        }
				        col = Physics2D.OverlapPoint(tp,ckLM);
				        if (col != null){
				            if (col.gameObject.tag == "Button_2"){
				                bgmtrack = Random.Range(1, 16);
				                GameObject.Find("T_Title_1").GetComponent<Text>().text = bgmtrack.ToString("D2");
	                            if (bgmtrack == 0){
	                                soundM.bgmStop();
	                            }else{
	                                soundM.bgmPlay(bgmtrack - 1, 0.25f * Title_ButtonCtrl.bgmvol);
	                            }
				            }else if (col.gameObject.tag == "Button_5"){
				                setrack = Random.Range(0, 58);
				                GameObject.Find("T_Title_3").GetComponent<Text>().text = setrack.ToString("D2");
				                soundM.sePlay(setrack, 0.375f * Title_ButtonCtrl.sevol);
				            }
				        }
		            }
		        }

		        // The press must be held over any odd file button, not necessarily the armed one,
		        // for 300 frames. Releasing it, or pointing at no collider, disarms deletion,
		        // while another tag only pauses the count. The arming click counts on the same
		        // frame, so delt 1 gives the loud tick, repeated at 61, 121 and so on, with quiet
		        // ticks at 16, 31 and 46.
		        if (menun[0] == 1 && deln != -1){
		            if (Input.GetMouseButton(0) || SelectCircleCtrl.GetSelectCircle(0)){
		                if (Input.GetMouseButton(0)){
		                    tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		                }else{
		                    tp = SelectCircleCtrl.SelectCirclePosition();
		                }
		                col = Physics2D.OverlapPoint(tp,ckLM);
		                if (col != null){
		                        if(col.gameObject.tag == "Button_1" || col.gameObject.tag == "Button_3" || col.gameObject.tag == "Button_5" || col.gameObject.tag == "Button_7"){
		                        delt ++;
		                        if(delt == 300){
		                            // Re-entering panel 1 redraws the deleted slot's label from
		                            // the now-missing save.
		                            DeleteFile(deln);
		                            deln = -1;
		                            delt = 0;
		                            ChangeMenu(1, 0, 0);
		                        }else if(delt % 60 == 1){
									soundM.sePlay(0, 0.375f * Title_ButtonCtrl.sevol);
		                        }else if(delt % 15 == 1){
									soundM.sePlay(0, 0.125f * Title_ButtonCtrl.sevol);
								}
		                    }
		                }else{
		                    deln = -1;
		                }
		            }else{
		                deln = -1;
		            }
		        }
			}
		}else{
			// After 45 more frames, pbc reaches 0 and the scene loads.
			pbc --;
			if(pbc == 45){
				FadeChange.isFadeOut = true;
			}else if(pbc <= 0){
				// Keeps SoundManager alive across the load. Loading "title" stops BGM first, while
				// "map" leaves it playing.
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
		        switch(pbn){
		            case 0:
		                SceneManager.LoadScene("map");
		                break;
		            case 1:
		                soundM.bgmStop();
		                SceneManager.LoadScene("title");
		                break;
		        }
			}
		}
	}

	/// <summary>
	/// numa must be 0 to 8. The new menun values are recorded only after the text is built, so
	/// arguments such as menun[2] + 1 are read from the old state.
	/// </summary>
	void ChangeMenu(int numa, int numb, int numc){
		//数字と文字列 0は初期化用
		int j = 0;
		string gs = "";

		// 全消し
		for (int i = 0; i < 9; i++){
		    menuGO[i].SetActive(false);
		}
		// 一個のみ表示
		menuGO[numa].SetActive(true);

		switch(numa){
		    case (1):
				//セーブデータを読んでカスタマイズ
		        for (int i = 0; i < 4;i ++ ){
		            // A CStage of -1 (no save) shows the fresh-start label and 8 shows the
		            // all-clear label. Any other j shows stage j+1, so a stored 2 shows stage 3.
		            // Slot i writes text object T_Button_(i*2).
		            j = PlayerPrefs.GetInt("File_" + i.ToString() + "_CStage", -1);
		            if (j == -1){
		                menuGO[numa].transform.Find("Menu_Canvas").transform.Find("T_Button_" + (i * 2).ToString()).GetComponent<Text>().text = "[" + (i + 1).ToString() + "] 始めから";
		            }
		            else{
		                if(j == 8){
		                    menuGO[numa].transform.Find("Menu_Canvas").transform.Find("T_Button_" + (i * 2).ToString()).GetComponent<Text>().text = "[" + (i + 1).ToString() + "] 全クリア";
		                }else{
		                    menuGO[numa].transform.Find("Menu_Canvas").transform.Find("T_Button_" + (i * 2).ToString()).GetComponent<Text>().text = "[" + (i + 1).ToString() + "] ステージ" + (j + 1).ToString();
		                }
		            }
		        }
		    break;
		    case (5):
		        // Sub-modes 0 and 1 list the eight keyboard bindings of that set, and 2 and 3 list
		        // the four pad bindings.
		        switch (numb){
		            case 0:
		                GameObject.Find("T_Title_0").GetComponent<Text>().text = "上　：" + configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0, 0]) + "\n下　：" +
		                    configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0, 1]) + "\n左　：" + configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0, 2]) + "\n右　：" +
		                    configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0, 3]) + "\n跳　：" +  configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0, 4]) + "\n攻　：" +
		                    configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0, 5]) + "\n技　：" +  configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0, 6]) + "\n停止：" +
		                    configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0, 7]);
		            break;
		            case 1:
		                GameObject.Find("T_Title_0").GetComponent<Text>().text = "上　：" + configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1, 0]) + "\n下　：" +
		                    configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1, 1]) + "\n左　：" + configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1, 2]) + "\n右　：" +
		                    configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1, 3]) + "\n跳　：" +  configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1, 4]) + "\n攻　：" +
		                    configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1, 5]) + "\n技　：" +  configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1, 6]) + "\n参加：" +
		                    configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1, 7]);
		            break;
		            case 2:
		                GameObject.Find("T_Title_0").GetComponent<Text>().text = "跳　：" + configKCS.PNumToStr(Title_ButtonCtrl.padconf[0, 0]) + "\n攻　：" +
		                    configKCS.PNumToStr(Title_ButtonCtrl.padconf[0, 1]) + "\n技　：" + configKCS.PNumToStr(Title_ButtonCtrl.padconf[0, 2]) + "\n停止：" +
		                    configKCS.PNumToStr(Title_ButtonCtrl.padconf[0, 3]) + "\n\n<size=8>右クリック、Shift、1ボタンでAB反転</size>";
		            break;
		            case 3:
		                GameObject.Find("T_Title_0").GetComponent<Text>().text = "跳　：" + configKCS.PNumToStr(Title_ButtonCtrl.padconf[1, 0]) + "\n攻　：" +
		                    configKCS.PNumToStr(Title_ButtonCtrl.padconf[1, 1]) + "\n技　：" + configKCS.PNumToStr(Title_ButtonCtrl.padconf[1, 2]) + "\n参加：" +
		                    configKCS.PNumToStr(Title_ButtonCtrl.padconf[1, 3]) + "\n\n<size=8>右クリック、Shift、1ボタンでAB反転</size>";
		            break;
		        }
		    break;
		    case (6):
		        // The prompt names the step that Update's key capture will store into, using the
		        // same menun[1] and menun[2].
		        switch(numb){
		            case 0: case 1:
		                switch(numc){
		                    case 0:
		                        gs = "「上キー」";
		                    break;
		                    case 1:
		                        gs = "「下キー」";
		                    break;
		                    case 2:
		                        gs = "「左キー」";
		                    break;
		                    case 3:
		                        gs = "「右キー」";
		                    break;
		                    case 4:
		                        gs = "「ジャンプキー」";
		                    break;
		                    case 5:
		                        gs = "「攻撃キー」";
		                    break;
		                    case 6:
		                        gs = "「必殺技キー」";
		                    break;
		                    case 7:
		                        if (numb == 0){
		                            gs = "「ポーズキー」";
		                        }else{
		                            gs = "「参加/離脱キー」";
		                        }
		                    break;
		                }
		                gs += "\nを割り当てよう";
		                GameObject.Find("T_Title_0").GetComponent<Text>().text = gs;
		            break;
		            case 2: case 3:
		                switch(numc){
		                    case 0:
		                        gs = "「ジャンプボタン」";
		                    break;
		                    case 1:
		                        gs = "「攻撃ボタン」";
		                    break;
		                    case 2:
		                        gs = "「必殺技ボタン」";
		                    break;
		                    case 3:
		                        if (numb == 2){
		                            gs = "「ポーズボタン」";
		                        }else{
		                            gs = "「参加/離脱ボタン」";
		                        }
		                    break;
		                }
		                gs += "\nを割り当てよう";
		                GameObject.Find("T_Title_0").GetComponent<Text>().text = gs;
		            break;
		        }
		    break;
		    case (8):
		        GameObject.Find("T_Title_1").GetComponent<Text>().text = bgmtrack.ToString("D2");
		        GameObject.Find("T_Title_3").GetComponent<Text>().text = setrack.ToString("D2");
		    break;
		}

		menun[0] = numa;
		menun[1] = numb;
		menun[2] = numc;
	}

	void SelectFile(int num){
		int i, ka;
		ka = 0;

		// A slot with no save starts at stage 0 here.
		Game_WarpJudge.cstage = PlayerPrefs.GetInt("File_" + num.ToString() + "_CStage", 0);
		// The goal value is a bit mask where bit i sets goalf[i]; for example, 5 (binary 101)
		// marks goals 0 and 2. Only the low eight bits are read.
		ka = PlayerPrefs.GetInt("File_" + num.ToString() + "_Goal", 0);

		for (i = 0; i < 8; i++){
			Game_WarpJudge.goalf[i] = Mathf.FloorToInt(ka / (int)Mathf.Pow(2, i)) % 2 == 1;
		}

		Game_WarpJudge.level = 0;
		Game_WarpJudge.stage = 0;
		Game_WarpJudge.mychara[0] = 0;
		Game_WarpJudge.mychara[1] = -1;
		Game_WarpJudge.filen = num;

		soundM.sePlay(2, 0.375f * Title_ButtonCtrl.sevol);
		// pbn 0 hands control to Update's countdown, which loads "map".
		pbn = 0;
	}

	void DeleteFile(int num){
		// Only the stage and goal entries are removed, so SelectFile then reads their defaults of
		// 0.
		PlayerPrefs.DeleteKey("File_" + num.ToString() + "_CStage");
		PlayerPrefs.DeleteKey("File_" + num.ToString() + "_Goal");
		PlayerPrefs.Save();
		soundM.sePlay(52, 0.375f * Title_ButtonCtrl.sevol);
	}
	
}
