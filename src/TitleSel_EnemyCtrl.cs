/*
 * Title-screen enemy that drifts sideways in direction enh at speed ensp, bobs up and down, and
 * loops a four-frame animation. It removes itself once past the screen edge on its travel side. A
 * click, or a select-circle press, that lands on it with nothing on the ckLM[0] layers at that
 * point plays a sound, spawns six TitleSel_Clash sparks (one per direction), and destroys it.
 */
using UnityEngine;

public class TitleSel_EnemyCtrl : MonoBehaviour
{
    private float envx;
    private float envy;
    private int enyh;
    public int enh;
    public float ensp;
    private int anit;
    private Vector2 tp;
    private Collider2D col;
    public Sprite[] Chr;
    public LayerMask[] ckLM;
    private SoundManager soundM;

    private void Start()
    {
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        GetComponent<SpriteRenderer>().sprite = Chr[0];
        GetComponent<SpriteRenderer>().flipX = (enh == -1);
        envx = enh * ensp;
        // Random.Range with ints excludes the upper bound, so the start is -7..7 times 0.125, i.e.
        // -0.875..0.875.
        envy = Random.Range(-7, 8) * 0.125f;
        // Gives -1 or 1.
        enyh = Random.Range(0, 2) * 2 - 1;
        anit = 0;
    }

    private void Update()
    {
        anit++;
        if (anit >= 12)
        {
            anit -= 12;
        }

        // anit cycles 0..11, and dividing by 3 shows frames 0..3 for three frames each.
        GetComponent<SpriteRenderer>().sprite = Chr[anit / 3];
        // envy moves 0.125 per frame and reverses at ±1, so vertical speed is a triangle wave: 16
        // frames from -1 to 1 and 16 back.
        envy += 0.125f * enyh;
        if (envy >= 1)
        {
            enyh = -1;
        }
        else if (envy <= -1)
        {
            enyh = 1;
        }
        transform.position = new Vector3(
            transform.position.x + envx * 0.01f,
            transform.position.y + envy * 0.01f,
            0);
        // Multiplying by enh checks the leading edge: x > 2.12 when moving right (enh 1), x <
        // -2.12 when moving left (enh -1).
        if (transform.position.x * enh > 2.12f)
        {
            Destroy(gameObject);
            return;
        }
        if (Input.GetMouseButtonDown(0) || SelectCircleCtrl.GetSelectCircleDown(0))
        {
            if (Input.GetMouseButtonDown(0))
            {
                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
            else
            {
                tp = SelectCircleCtrl.SelectCirclePosition();
            }

            // A hit on the ckLM[0] layers blocks the click entirely; only an empty result falls
            // through to the ckLM[1] check against this object.
            col = Physics2D.OverlapPoint(tp, ckLM[0]);
            if (col == null)
            {
                col = Physics2D.OverlapPoint(tp, ckLM[1]);
                if (col != null && gameObject == col.gameObject)
                {
                    soundM.sePlay(25, 0.09375f * Title_ButtonCtrl.sevol);
                    for (int a = 0; a < 6; a++)
                    {
                        GameObject prefab = Instantiate(Resources.Load("Prefabs/TitleSel_Clash") as GameObject);
                        prefab.GetComponent<TitleSel_ClashCtrl>().clh = a;
                        prefab.transform.position = new Vector3(
                            transform.position.x,
                            transform.position.y,
                            0);
                    }
                    Destroy(gameObject);
                    return;
                }
            }
        }
    }
}
