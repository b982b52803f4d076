/*
 * Runs the stage-select screen. It shows the chosen characters, difficulty and stage held in the
 * static fields of Game_WarpJudge, and lets mouse clicks or SelectCircleCtrl presses cycle them.
 * Each press is matched to a tagged collider on the ckLM layers. Choosing start or the other exit
 * sets pbn. After that Update ignores input and counts pbc down, starting the fade-out on the
 * first tick and loading the next scene when it reaches zero. Because the edited values are
 * static, they stay set after the scene changes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Map_ButtonCtrl : MonoBehaviour {

	/// <summary>
	/// Index 0 shows the sprite for mychara[0] and index 1 the sprite for mychara[1]; both are
	/// filled in Start from whichever menu is active.
	/// </summary>
	private SpriteRenderer[] chSR = new SpriteRenderer[2];
  /// <summary>
  /// -1 while waiting for input; 0 loads the game scene and 1 the title scene once the countdown
  /// ends.
  /// </summary>
  private int pbn;
  /// <summary>
  /// Frames left before the scene load.
  /// </summary>
  private int pbc;

  private Vector2 tp;  //選択した座標を記録する
  private Collider2D col;  //タップ時に当たったColliderを宣言

  public Sprite[] charaChr;
  public Sprite[] backChr;
  public LayerMask ckLM;

	private SpriteRenderer bgSR;
	private SoundManager soundM;

  void Start(){
		// GameObject.Find only returns active objects, so the sprites are looked up inside the
		// menu that is kept, and the other menu is disabled afterwards.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			for (int i = 0; i < 2; i++) {
				chSR [i] = GameObject.Find ("Menu_A").transform.Find ("Menu_T").transform.Find ("I_Button_" + i).GetComponent<SpriteRenderer> ();
			}
			GameObject.Find ("Menu_P").SetActive (false);
		} else {
			for (int i = 0; i < 2; i++) {
				chSR [i] = GameObject.Find ("Menu_P").transform.Find ("Menu_T").transform.Find ("I_Button_" + i).GetComponent<SpriteRenderer> ();
			}
			GameObject.Find ("Menu_A").SetActive (false);
		}

	  bgSR = gameObject.GetComponent<SpriteRenderer>();
		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();
	  // BGM 0 is started only when bgmCheck returns false, so music that is already playing is
	  // left alone.
	  if(!soundM.bgmCheck()){
		  soundM.bgmPlay(0, 0.25f * Title_ButtonCtrl.bgmvol);
	  }
    pbn = -1;
    // After a choice the next Update lowers this to 45 and starts the fade-out; the load happens
    // 45 updates later, on the 46th update after the choice.
    pbc = 46;
    chSR[0].sprite = charaChr[Game_WarpJudge.mychara[0]];
    // The +5 offset reads the second character's sprites from charaChr[4] to charaChr[8], because
    // mychara[1] runs from -1 to 3.
    chSR[1].sprite = charaChr[Game_WarpJudge.mychara[1] + 5];
    switch(Game_WarpJudge.level){
      case 0:
        GameObject.Find("T_Title_4").GetComponent<Text>().text = "イージー";
        break;
      case 1:
        GameObject.Find("T_Title_4").GetComponent<Text>().text = "ノーマル";
        break;
      case 2:
        GameObject.Find("T_Title_4").GetComponent<Text>().text = "ハード";
        break;
			case 3:
				GameObject.Find("T_Title_4").GetComponent<Text>().text = "オワタ";
				break;
    }
	// stage is zero-based, so stage 0 is labelled as stage 1.
	GameObject.Find("T_Title_6").GetComponent<Text>().text = "ステージ" + (Game_WarpJudge.stage + 1);
    bgSR.sprite = backChr[Game_WarpJudge.stage];

	FadeChange.isFadeIn = true;
  }

  void Update(){
    if(pbn == -1){
      // Input is read only while no exit choice is pending, so a second press during the fade is
      // ignored.
      if(Input.GetMouseButtonDown(0) || SelectCircleCtrl.GetSelectCircleDown(0)){

        if(Input.GetMouseButtonDown(0)){
          tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }else{
          // The SelectCircleCtrl position goes to OverlapPoint without the camera conversion used
          // for the mouse.
          tp = SelectCircleCtrl.SelectCirclePosition();
        }
        // Gives null when no collider on the ckLM layers covers the point, and then the press does
        // nothing.
        col = Physics2D.OverlapPoint(tp, ckLM);

        if(col != null){
          if(col.gameObject.tag == "Button_0"){
			soundM.sePlay(0, 0.375f * Title_ButtonCtrl.sevol);
            // Cycles 0, 1, 2, 3, then back to 0.
            Game_WarpJudge.mychara[0] = (Game_WarpJudge.mychara[0] + 1) % 4;
            chSR[0].sprite = charaChr[Game_WarpJudge.mychara[0]];
          }else if(col.gameObject.tag == "Button_1"){
			  soundM.sePlay(0, 0.375f * Title_ButtonCtrl.sevol);
            // Cycles -1, 0, 1, 2, 3: from 3, (3 + 2) % 5 - 1 = -1, and from -1, (1 % 5) - 1 = 0.
            Game_WarpJudge.mychara[1] = (Game_WarpJudge.mychara[1] + 2) % 5 - 1;
            chSR[1].sprite = charaChr[Game_WarpJudge.mychara[1] + 5];
          }else if(col.gameObject.tag == "Button_2"){
			  soundM.sePlay(0, 0.375f * Title_ButtonCtrl.sevol);
			  // goalf entries are set by Over_ButtonCtrl only for clears at level 2, so level 3 is
			  // offered only after all eight stages are cleared at that level.
			  if(Game_WarpJudge.goalf[0] && Game_WarpJudge.goalf[1] && Game_WarpJudge.goalf[2] && Game_WarpJudge.goalf[3] && Game_WarpJudge.goalf[4] && Game_WarpJudge.goalf[5] && Game_WarpJudge.goalf[6] && Game_WarpJudge.goalf[7]){
				  // Adding modulus minus one steps back by one with wraparound, so level 0 goes to
				  // 3 here and to 2 in the branch below.
				  Game_WarpJudge.level = (Game_WarpJudge.level + 3) % 4;
			  }else{
				  Game_WarpJudge.level = (Game_WarpJudge.level + 2) % 3;
			  }
	            switch(Game_WarpJudge.level){
    	          case 0:
        	        GameObject.Find("T_Title_4").GetComponent<Text>().text = "イージー";
            	    break;
              case 1:
                GameObject.Find("T_Title_4").GetComponent<Text>().text = "ノーマル";
                break;
              case 2:
                GameObject.Find("T_Title_4").GetComponent<Text>().text = "ハード";
                break;
						case 3:
							GameObject.Find("T_Title_4").GetComponent<Text>().text = "オワタ";
							break;
	            }
          }else if(col.gameObject.tag == "Button_3"){
			  soundM.sePlay(0, 0.375f * Title_ButtonCtrl.sevol);
			  if(Game_WarpJudge.goalf[0] && Game_WarpJudge.goalf[1] && Game_WarpJudge.goalf[2] && Game_WarpJudge.goalf[3] && Game_WarpJudge.goalf[4] && Game_WarpJudge.goalf[5] && Game_WarpJudge.goalf[6] && Game_WarpJudge.goalf[7]){
				  // Steps forward one level, wrapping to 0 after the highest unlocked level.
				  Game_WarpJudge.level = (Game_WarpJudge.level + 1) % 4;
			  }else{
				  Game_WarpJudge.level = (Game_WarpJudge.level + 1) % 3;
			  }
            switch(Game_WarpJudge.level){
              case 0:
                GameObject.Find("T_Title_4").GetComponent<Text>().text = "イージー";
                break;
              case 1:
                GameObject.Find("T_Title_4").GetComponent<Text>().text = "ノーマル";
                break;
              case 2:
                GameObject.Find("T_Title_4").GetComponent<Text>().text = "ハード";
                break;
						case 3:
							GameObject.Find("T_Title_4").GetComponent<Text>().text = "オワタ";
							break;
            }
          }else if(col.gameObject.tag == "Button_4"){
			  soundM.sePlay(0, 0.375f * Title_ButtonCtrl.sevol);
              // With n = min(cstage + 1, 8), the added term equals n - 1, so this steps back with
              // wraparound. For example, with cstage 2 the stage goes from 0 to (0 + 2) % 3 = 2.
              Game_WarpJudge.stage = (Game_WarpJudge.stage + Mathf.Min(Game_WarpJudge.cstage, 7)) % Mathf.Min(Game_WarpJudge.cstage + 1, 8);
            GameObject.Find("T_Title_6").GetComponent<Text>().text = "ステージ" + (Game_WarpJudge.stage + 1);
            bgSR.sprite = backChr[Game_WarpJudge.stage];
          }else if(col.gameObject.tag == "Button_5"){
			  soundM.sePlay(0, 0.375f * Title_ButtonCtrl.sevol);
              // Only stages up to cstage are reachable, and never more than eight.
              Game_WarpJudge.stage = (Game_WarpJudge.stage + 1) % Mathf.Min(Game_WarpJudge.cstage + 1, 8);
            GameObject.Find("T_Title_6").GetComponent<Text>().text = "ステージ" + (Game_WarpJudge.stage + 1);
            bgSR.sprite = backChr[Game_WarpJudge.stage];
          }else if(col.gameObject.tag == "Button_6"){
            // Starts a fresh run with life and stock set by level; levels 1 and 2 use the same
            // numbers.
            Game_WarpJudge.area = -1;
            switch(Game_WarpJudge.level){
                case 0:
                  Game_WarpJudge.mylifem = new int[2]{12, 12};
                  Game_WarpJudge.zanki = 7;
                  break;
                case 1:
                  Game_WarpJudge.mylifem = new int[2]{8, 8};
                  Game_WarpJudge.zanki = 5;
                  break;
                case 2:
                  Game_WarpJudge.mylifem = new int[2]{8, 8};
                  Game_WarpJudge.zanki = 5;
                  break;
                case 3:
                  Game_WarpJudge.mylifem = new int[2]{5, 5};
                  Game_WarpJudge.zanki = 2;
                  break;
            }
            // Each character's life is filled from the limits set just above, and its skill value
            // is cleared.
            for(int i = 0; i < 2; i++){
              Game_WarpJudge.mylife[i] = Game_WarpJudge.mylifem[i];
              Game_WarpJudge.myskill[i] = 0;
            }
			soundM.sePlay(2, 0.375f * Title_ButtonCtrl.sevol);
            pbn = 0;
          }else{
			  soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
            pbn = 1;
          }
        }
      }
    }else{
      pbc--;
      // 45 is the value reached on the first tick after the choice, so the fade-out starts once.
      if(pbc == 45){
        FadeChange.isFadeOut = true;
      }else if(pbc <= 0){
        // SoundManager is kept alive across the load and its BGM is stopped before the new scene
        // starts.
        DontDestroyOnLoad (GameObject.Find ("SoundManager"));
        soundM.bgmStop();
        switch(pbn){
          case 0:
            SceneManager.LoadScene("game");
            break;
          case 1:
            SceneManager.LoadScene("title");
            break;
        }
      }
    }
  }

}
