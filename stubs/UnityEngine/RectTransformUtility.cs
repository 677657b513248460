// Stand-in for Unity's UnityEngine.RectTransformUtility (engine not available here): screen points to rect-local points.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        // A null camera means a Screen Space Overlay canvas, whose world units are screen pixels.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
            Vector3 local = rect.InverseTransformPoint(new Vector3(world.x, world.y, rect.position.z));
            localPoint = new Vector2(local.x, local.y);
            return true;
        }
    }
}
