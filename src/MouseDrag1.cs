using UnityEngine;

public class MouseDrag1 : MonoBehaviour
{
    private void OnMouseDrag()
    {
        // Its z is the depth the object is kept at while dragged.
        Vector3 screenPoint = Camera.main.WorldToScreenPoint(base.gameObject.transform.position);
        base.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z));
        // Overwrites the line above; the mouse is projected at the object's own depth.
        base.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }
}
