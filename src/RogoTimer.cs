/*
 * Runs the logo screen by counting Update calls: fade-in at 1, fade-out at 200, and the title
 * scene at 240. If any of save slots 0 to 3 has a stage key, the logo sprite is a random one from
 * Chr[0] to Chr[11].
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RogoTimer : MonoBehaviour {

  private int rogocnt;
  public Sprite[] Chr;

  void Start(){
    if(PlayerPrefs.HasKey("File_0_CStage") || PlayerPrefs.HasKey("File_1_CStage") || PlayerPrefs.HasKey("File_2_CStage") || PlayerPrefs.HasKey("File_3_CStage")){
      GameObject.Find("rogo").GetComponent<SpriteRenderer>().sprite = Chr[Random.Range(0,12)];
    }
	  GameObject.Find("SoundManager").GetComponent<SoundManager>().bgmPlay(0, 0.25f * PlayerPrefs.GetInt("BGMVolume", 2));
    rogocnt = 0;
  }

	void Update () {
    rogocnt++;
      if(rogocnt == 1){
        FadeChange.isFadeIn = true;
      }else if(rogocnt == 200){
        FadeChange.isFadeOut = true;
      }else if(rogocnt == 240){
    		SceneManager.LoadScene("title");
      }

	}

}
