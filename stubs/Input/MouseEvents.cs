// Stand-in of the Unity engine, written from the callers in src/: the OnMouse* messages. Input.NextFrame calls Send
// once the frame's pointer state is known; the object under the pointer is the nearest 3D collider on
// Camera.main.ScreenPointToRay(mousePosition), else a 2D collider holding the pointer's point on the plane z = 0.
namespace UnityEngine
{
    internal static class MouseEvents
    {
        static GameObject over, pressed;

        internal static void Send()
        {
            var hit = ObjectUnderPointer();
            if (Input.GetMouseButtonDown(0))
            {
                pressed = hit;
                if (hit != null) Message(hit, "OnMouseDown");
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (pressed != null)
                {
                    Message(pressed, "OnMouseUp");
                    if (pressed == hit) Message(pressed, "OnMouseUpAsButton");
                }
                pressed = null;
            }
            else if (pressed != null && Input.GetMouseButton(0))
                Message(pressed, "OnMouseDrag");

            if (hit != over)
            {
                if (over != null) Message(over, "OnMouseExit");
                if (hit != null) Message(hit, "OnMouseEnter");
                over = hit;
            }
            if (hit != null) Message(hit, "OnMouseOver");
        }

        internal static void Reset() => over = pressed = null;

        static GameObject ObjectUnderPointer()
        {
            var camera = Camera.main;
            if (camera == null) return null;
            if (Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out var hit)) return hit.collider.gameObject;
            var mouse = Input.mousePosition;
            var point = (Vector2)camera.ScreenToWorldPoint(new Vector3(mouse.x, mouse.y, -camera.transform.position.z));
            foreach (var c in Object.FindObjectsOfType<Collider2D>())
                if (Physics2D.Live(c) && c.OverlapPoint(point)) return c.gameObject;
            return null;
        }

        static void Message(GameObject target, string name) => target.SendMessage(name, null, SendMessageOptions.DontRequireReceiver);
    }
}
