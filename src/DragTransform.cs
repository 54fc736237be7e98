/*
 * A click starts a coroutine that drags the object under the cursor, at its starting screen depth,
 * until the left button is released.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[AddComponentMenu("Scripts/DragTransform")]
public class DragTransform : MonoBehaviour
{
    protected IEnumerator OnMouseDown()
    {
        Vector3 screenSpace = Camera.main.WorldToScreenPoint(transform.position);
        // Grab-point offset, so the object's center does not jump to the cursor.
        Vector3 offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
        while (Input.GetMouseButton(0))
        {
            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
            transform.position = curPosition;
            yield return 1;
        }

    }

}
