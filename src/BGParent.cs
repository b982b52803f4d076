/*
 * Draws the field tile grid from Game_StageInit as one sprite object for each non-empty cell, all
 * held under a single "Chips" parent that is a child of this object. DrawBG sets the far
 * background from Game_StageInit.bbg, destroys the old parent along with every chip, and rebuilds
 * the grid. SetChip then edits single cells in place through the chipGO array, and OfsBG shifts
 * the whole grid by moving the parent. DrawBG must run after the field data is loaded and before
 * SetChip, because SetChip indexes chipGO with the current field width.
 */
using UnityEngine;

/// <summary>
/// フィールド（Game_StageInit.fld）をチップの絵で描くクラスです。
/// </summary>
public class BGParent : MonoBehaviour
{
    /// <summary>
    /// チップの絵。番号で引きます。
    /// </summary>
    public Sprite[] chipChr;

    /// <summary>
    /// 遠景の絵。Game_StageInit.bbg で引きます。
    /// </summary>
    public Sprite[] bbgChr;

    /// <summary>
    /// One slot per field cell in row-major order, at index r * fldw + c, where null means the cell
    /// has no chip object. The array stays empty until DrawBG sizes it to fldw * fldh.
    /// </summary>
    GameObject[] chipGO = new GameObject[0];
    Transform chipTR;

    /// <summary>
    /// フィールド全体のチップを作り直します。
    /// </summary>
    public void DrawBG()
    {
        GameObject.Find("backg").GetComponent<SpriteRenderer>().sprite = bbgChr[Game_StageInit.bbg];
        if (chipTR != null) Destroy(chipTR.gameObject);
        chipTR = new GameObject("Chips").transform;
        chipTR.parent = transform;
        // A scale of 0.01 lets chip positions be written in field pixels, so a cell 16 pixels wide
        // becomes 0.16 world units.
        chipTR.localScale = new Vector3(0.01f, 0.01f, 1);
        chipGO = new GameObject[Game_StageInit.fldw * Game_StageInit.fldh];
        for (int r = 0; r < Game_StageInit.fldh; r++)
        {
            for (int c = 0; c < Game_StageInit.fldw; c++)
            {
                int ch = Game_StageInit.fld[r * Game_StageInit.fldw + c];
                if (ch != 0) SetChip(c, r, ch, 1, 1, 1);
            }
        }
    }

    /// <summary>
    /// (c, r) のチップを描き直します。r は下から数えます。
    /// </summary>
    public void SetChip(int c, int r, int chip, float cr, float cg, float cb)
    {
        GameObject g = chipGO[r * Game_StageInit.fldw + c];
        if (chip == 0)
        {
            if (g != null) Destroy(g);
            chipGO[r * Game_StageInit.fldw + c] = null;
            return;
        }
        if (g == null)
        {
            g = new GameObject("Chip_" + c + "_" + r);
            g.transform.parent = chipTR;
            // This is the cell centre in field pixels: c = 2 and r = 1 give (40, 24). Rows count
            // upward because y grows upward.
            g.transform.localPosition = new Vector3(c * 16 + 8, r * 16 + 8, 0);
            g.transform.localScale = new Vector3(1, 1, 1);
            g.AddComponent<SpriteRenderer>();
            chipGO[r * Game_StageInit.fldw + c] = g;
        }
        SpriteRenderer sr = g.GetComponent<SpriteRenderer>();
        // The chip number wraps by the sheet size, so with a sheet of 160 sprites chip 165 shows
        // sprite 5.
        sr.sprite = chipChr[chip % chipChr.Length];
        sr.color = new Color(cr, cg, cb, 1);
    }

    /// <summary>
    /// フィールドの (0,0) を pos に置きます。
    /// </summary>
    public void OfsBG(Vector3 pos)
    {
        if (chipTR != null) chipTR.position = pos;
    }
}
