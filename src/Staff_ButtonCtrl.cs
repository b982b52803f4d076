/*
 * Runs the credits scene, with a walking sprite that scrolls in a loop while the staff entries
 * appear one at a time on a frame timer, which runs faster while any key is held. After the last
 * entry a closing message waits for a key press. That press plays a sound and starts a fade-out,
 * and 46 frames later the music stops, the sound manager is kept alive and the map scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class Staff_ButtonCtrl : MonoBehaviour
{
    /// <summary>
    /// pbn is -1 while the closing message waits for a key and 0 after the press, and pbc then
    /// counts frames down to the scene load.
    /// </summary>
    int pbn = 0;
    int pbc = 0;
    int srn = 0;
    int srt = 0;
    int anic = 0;
    float scrx = 0.0f;

    bool endf = false;

    string[] b_staff = new string[] {

        "スタッフ",

        "企画\nＭＡＫＥＲ－Ａ",

        "プログラム\nＭＡＫＥＲ－Ａ",

        "美術\nＭＡＫＥＲ－Ａ",

        "キャラクター\n５ＣＨ（旧：２ＣＨ）\nＭＡＫＥＲ－Ａ",

        "ステージ\nＭＡＫＥＲ－Ａ",

        "デモシナリオ\nＭＡＫＥＲ－Ａ",

        "効果音\n（Ｃ）\u3000効果音ラボ\u3000さん",

        "音楽\n（Ｃ）\u3000ＴＡＭ\u3000ＭＵＳＩＣ ＦＡＣＴＯＲＹ\u3000さん",

        "その他感謝\nＭａｐ\u3000Ａｒｒａｎｇｅｒ\u3000さん\nＵＳＥＲ－Ｂ\u3000さん",

        "製作・著作\nＳＴＵＤＩＯ－Ａ"

    };

    public Sprite[] Chr;

    SpriteRenderer mySR;
    Transform bgTR;
    Text srTX;
    SoundManager soundM;

    private KeyCodeSetter configKCS = new KeyCodeSetter();

    // Start is called before the first frame update
    void Start()
    {
        mySR = GameObject.Find("Onigiri").GetComponent<SpriteRenderer>();
        bgTR = GameObject.Find("backg").transform;
        srTX = GameObject.Find("Talk_Lines").GetComponent<Text>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        soundM.bgmPlay(10, 0.25f * Title_ButtonCtrl.bgmvol);
        pbn = -1;
        pbc = 46;
        srn = 0;
        srt = 0;
        endf = false;
        anic = -1;
        scrx = -200.0f;
        FadeChange.isFadeIn = true;
    }

    // Update is called once per frame
    void Update()
    {
        // scrx starts at -200, moves 3 per frame and wraps by 240 on reaching -440, so the
        // sprite's x cycles from -2.0 to -4.4 world units.
        scrx = scrx - 3.0f;

        if(scrx <= -440.0f)
        {
            scrx = scrx + 240.0f;
        }

        this.transform.position = new Vector3(scrx * 0.01f, -1.20f, 0.0f);

        anic = anic + 1;

        if(anic >= 12)
        {
            anic = anic - 12;
        }

        // anic cycles 0..11, so the four three-frame steps show sprites 0, 1, 2, 1.
        switch(anic / 3)
        {
            case 0:
                mySR.sprite = Chr[0];
                break;
            case 1:
            case 3:
                mySR.sprite = Chr[1];
                break;
            case 2:
                mySR.sprite = Chr[2];
                break;
            default:
                break;
        }

        if(endf)
        {
            if(pbn == -1)
            {
                if(Input.anyKeyDown == true)
                {
                    soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
                    pbn = 0;
                }
            }
            else
            {
                pbc = pbc - 1;

                // The fade-out starts on the first frame after the key press.
                if(pbc == 45)
                {
                    FadeChange.isFadeOut = true;
                }

                if(pbc <= 0)
                {
                    DontDestroyOnLoad(GameObject.Find("SoundManager"));
                    soundM.bgmStop();
                    UnityEngine.SceneManagement.SceneManager.LoadScene("map");
                }
            }
        }
        else
        {
            if(Input.anyKey)
            {
                // Holding a key moves srt to the next even number, which roughly doubles the
                // speed; every target below is a multiple of 60 and therefore even, so none is
                // skipped.
                srt = (srt + 2) / 2 * 2;
            }
            else
            {
                srt = srt + 1;
            }

            if(srt < 4740)
            {
                // Entry n appears at (7n+2)*60 and clears at (7n+7)*60, for example entry 0 from
                // 120 to 420 and entry 10 from 4320 to 4620; the next show time, 4740, fails the
                // bound, so no index past 10 is read.
                if(srt == (srn * 7 + 2) * 60)
                {
                    srTX.text = b_staff[srn];
                }

                if(srt == (srn * 7 + 7) * 60)
                {
                    srTX.text = "";
                    srn = srn + 1;
                }
            }
            else if(srt >= 4770)
            {
                endf = true;
                srTX.text = "ＭＯＮＡ’Ｓ\u3000ＡＤＶＥＮＴＵＲＥ\u3000７\nお\u3000し\u3000ま\u3000い";
            }
        }
    }

}
