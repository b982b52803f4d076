/*
 * Spark fragment that moves a fixed step each frame along one of six directions chosen by clh and
 * cycles its sprites, destroying itself after twelve frames.
 */
using UnityEngine;

public class TitleSel_ClashCtrl : MonoBehaviour
{
    private int anit;
    public Sprite[] Chr;
    public int clh;

    private void Start()
    {
        anit = -1;
    }

    private void Update()
    {
        anit++;
        if (anit >= 12)
        {
            Destroy(gameObject);
            return;
        }

        // Angle is (clh*2+1)*30 degrees, so clh 0..5 gives 30, 90, …, 330.
        transform.position = new Vector3(
            transform.position.x + Mathf.Cos((clh * 2 + 1) * 30 * Mathf.Deg2Rad) * 0.015f,
            transform.position.y + Mathf.Sin((clh * 2 + 1) * 30 * Mathf.Deg2Rad) * 0.015f,
            0);
        // anit runs 0..11, so Chr needs six sprites.
        GetComponent<SpriteRenderer>().sprite = Chr[anit / 2];
    }
}
