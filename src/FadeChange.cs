/*
 * Drives the alpha of a full-screen black sprite from two static request flags. Setting isFadeOut
 * raises alpha to 1 over fadet frames, and setting isFadeIn lowers it to 0; each flag is cleared
 * when its fade ends, so callers can poll it. A fade-out request takes over a running fade-in,
 * while a fade-in waits until no fade-out is running. Alpha starts at 1, so each scene opens black
 * until a fade-in is requested.
 */
using UnityEngine;

/// <summary>
/// 画面全体のフェードを行うクラスです。isFadeIn / isFadeOut を立てると始まり、終わると下ろします。
/// </summary>
public class FadeChange : MonoBehaviour
{
    public static bool isFadeIn;
    public static bool isFadeOut;

    /// <summary>
    /// フェードにかけるフレーム数。
    /// </summary>
    public int fadet = 45;

    float alpha = 1f;
    bool inf, outf;
    SpriteRenderer fadeSR;

    void Awake()
    {
        fadeSR = GetComponent<SpriteRenderer>();
        fadeSR.color = new Color(0, 0, 0, alpha);
        isFadeOut = false;  //前のシーンのフェードアウトは終わっている
    }

    void Update()
    {
        if (isFadeOut && !outf)
        {
            outf = true; inf = false; isFadeIn = false;
            Debug.Log("fade out");
        }
        else if (isFadeIn && !inf && !outf)
        {
            inf = true;
            Debug.Log("fade in");
        }
        if (outf)
        {
            alpha = Mathf.Min(alpha + 1f / fadet, 1f);
            if (alpha >= 1f) { outf = false; isFadeOut = false; }
        }
        else if (inf)
        {
            alpha = Mathf.Max(alpha - 1f / fadet, 0f);
            if (alpha <= 0f) { inf = false; isFadeIn = false; }
        }
        fadeSR.color = new Color(0, 0, 0, alpha);
    }
}
