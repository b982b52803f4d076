/*
 * Each frame, shows this object's sprite only while Game_WarpJudge.pausef is true.
 */
using UnityEngine;
public class Game_PauseDraw : MonoBehaviour
{
    void Update()
    {
        GetComponent<SpriteRenderer>().enabled = Game_WarpJudge.pausef;
    }
}
