using UnityEngine;

// Token: 0x02000007 RID: 7
public class MouseDrag1 : MonoBehaviour
{
    private void OnMouseDrag()
    {
        // Not used; the position is worked out from the mouse alone.
        Vector3 vector = Camera.main.WorldToScreenPoint(base.gameObject.transform.position);
        base.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z));
        // Overwrites the line above; with z 0 the projected point sits at the camera plane.
        base.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 0f, 0f));
    }
}
