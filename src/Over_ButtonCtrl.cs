/*
 * Runs the screen shown after a stage ends. The active scene's name chooses between the clear path
 * and the retry path. On clear it records progress in Game_WarpJudge and saves it. Otherwise it
 * refills life and stock for a retry. A button press sets pbn, then the same 46-frame countdown as
 * the map screen fades out and loads the game, title or map scene. Clearing stage index 7 always
 * leads to demo_0 instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Over_ButtonCtrl : MonoBehaviour {

  /// <summary>
  /// When true, the clear scene's load ignores pbn.
  /// </summary>
  private bool stafff;
  private int pbn;
  private int pbc;

  private Vector2 tp;  //選択した座標を記録する
  private Collider2D col;  //タップ時に当たったColliderを宣言

  public Sprite[] backChr;
  public LayerMask ckLM;

	private SpriteRenderer bgSR;
	private SoundManager soundM;

  void Start(){
	  bgSR = gameObject.GetComponent<SpriteRenderer>();
		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
	  bgSR.sprite = backChr[Game_WarpJudge.stage];
    stafff = false;
    if(SceneManager.GetActiveScene ().name == "clear"){
	    if(!soundM.bgmCheck()){
		    soundM.bgmPlay(12, 0.25f * Title_ButtonCtrl.bgmvol);
	    }
      GameObject.Find("T_Title_0").GetComponent<Text>().text = "ステージ" + (Game_WarpJudge.stage + 1) + "クリア";
      // Stage index 7 is the last one that map selection can reach.
      if(Game_WarpJudge.stage == 7){
        stafff = true;
      }
      // Only clears at level 2 are recorded in goalf, and those records are what unlock level 3 on
      // the map screen.
      if(Game_WarpJudge.level == 2){
        Game_WarpJudge.goalf[Game_WarpJudge.stage] = true;
      }
      // Progress advances only when the furthest unlocked stage is cleared, and selection moves on
      // to the new stage. For example, cstage = stage = 3 gives 4 and 4, while clearing 7 sets
      // cstage to 8 and leaves stage at 7.
      if(Game_WarpJudge.cstage == Game_WarpJudge.stage){
          Game_WarpJudge.cstage = Mathf.Max(Game_WarpJudge.stage + 1, Game_WarpJudge.cstage);
          Game_WarpJudge.stage = Mathf.Min(Game_WarpJudge.cstage, 7);
      }
      SaveFile();
    }else{
	    if(!soundM.bgmCheck()){
		    soundM.bgmPlay(13, 0.25f * Title_ButtonCtrl.bgmvol);
	    }
      // Same reset by level as the map screen's start button, so a retry begins with full life and
      // stock.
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
      for(int i = 0; i < 2; i++){
        Game_WarpJudge.mylife[i] = Game_WarpJudge.mylifem[i];
        Game_WarpJudge.myskill[i] = 0;
      }
    }
    pbn = -1;
    pbc = 46;

	FadeChange.isFadeIn = true;
  }
    
    void Update(){
      if(pbn == -1){
        if(Input.GetMouseButtonDown(0) || SelectCircleCtrl.GetSelectCircleDown(0)){

  	      if(Input.GetMouseButtonDown(0)){
            tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
          }else{
            tp = SelectCircleCtrl.SelectCirclePosition();
          }
          col = Physics2D.OverlapPoint(tp, ckLM);
          
          if(col != null){
            // Colliders with any other tag are ignored and waiting continues.
            if(col.gameObject.tag == "Button_0"){
		  			soundM.sePlay(2, 0.375f * Title_ButtonCtrl.sevol);
              pbn = 0;
            }else if(col.gameObject.tag == "Button_1"){
				soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
              pbn = 1;
            }else if(col.gameObject.tag == "Button_2"){
				soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
              pbn = 2;
            }
          }
        }
      }else{
        pbc--;
        if(pbc ==  45){
          FadeChange.isFadeOut = true;
        }else if(pbc <= 0){
	        DontDestroyOnLoad (GameObject.Find ("SoundManager"));
		      soundM.bgmStop();
          if(SceneManager.GetActiveScene ().name == "clear"){
            // stafff takes priority, so the ending scene loads whichever button was pressed.
            if(stafff){
              SceneManager.LoadScene("demo_0");
            }else{
              switch(pbn){
                case 0:
                  SceneManager.LoadScene("game");
                  break;
                case 1:
          		  	SceneManager.LoadScene("title");
                  break;
                case 2:
                  SceneManager.LoadScene("map");
                  break;
              }
            }
          }else{
            switch(pbn){
              case 0:
                SceneManager.LoadScene("game");
                break;
              case 1:
          		  SceneManager.LoadScene("title");
                break;
              case 2:
                SceneManager.LoadScene("map");
                break;
            }
          }
        }
      }

    }

  /// <summary>
  /// Writes to the slot given by Game_WarpJudge.filen. goalf is packed as bits, with stage i adding
  /// 2^i; for example, clears of stages 0 and 2 store 1 + 4 = 5.
  /// </summary>
  public void SaveFile(){
    int i = 0;
    int gInt = 0;
    PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_CStage",Game_WarpJudge.cstage);
    gInt = 0;
    for(i = 0; i < 8; i++){
      if(Game_WarpJudge.goalf[i]){
        gInt += (int)Mathf.Pow(2, i);
      }
    }
    PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_Goal",gInt);
    PlayerPrefs.Save();
  }

//end of class 
}
