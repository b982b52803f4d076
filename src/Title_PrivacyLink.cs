/*
 * Opens the privacy-policy page in the system browser when a mouse click lands on this object's
 * collider.
 */
using UnityEngine;

public class Title_PrivacyLink : MonoBehaviour
{
    private Vector2 tp;
    private Collider2D col;

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            col = Physics2D.OverlapPoint(tp);

            // The collider found at the point must be this object's; a hit on any other collider
            // does nothing.
            if (col != null && col.gameObject == gameObject)
            {
                Application.OpenURL("https://sample-studio.example/unity/privacy");
            }
        }
    }
}
