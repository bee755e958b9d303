/*
 * Limits the attached RectTransform's anchors to Screen.safeArea, once, in Awake.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class SafeAreaBounds : MonoBehaviour {
    private RectTransform target;

    private void Awake() {
        target = GetComponent<RectTransform>();
        ApplySafeArea();
    }

    private void ApplySafeArea() {
        var safeArea = Screen.safeArea;

        // 矩形座標からスクリーン座標（0~1）に変換
        var anchorMin = safeArea.position;
        var anchorMax = safeArea.position + safeArea.size;
        // For example, a safe area spanning y 100 to 2200 on a 2340-high screen gives anchors from
        // about 0.043 to 0.940.
        anchorMin.x /= Screen.width;
        anchorMin.y /= Screen.height;
        anchorMax.x /= Screen.width;
        anchorMax.y /= Screen.height;

        // target座標補正　負：セーフエリアの内側　正：セーフエリアの外側
        target.anchorMin = new Vector2(
            Mathf.Clamp(target.anchorMin.x, anchorMin.x, anchorMax.x),
            Mathf.Clamp(target.anchorMin.y, anchorMin.y, anchorMax.y));
        // Clamping leaves anchors already inside the safe area unchanged, while a full 0–1 stretch
        // becomes exactly the safe-area range.
        target.anchorMax = new Vector2(
            Mathf.Clamp(target.anchorMax.x, anchorMin.x, anchorMax.x),
            Mathf.Clamp(target.anchorMax.y, anchorMin.y, anchorMax.y));
    }
}
