// Stand-in for the LeanTween package: move of a RectTransform with an ease, run frame by frame.
using UnityEngine;

public enum LeanTweenType { notUsed, linear, easeOutQuad, easeInQuad, easeInOutQuad, easeInBack, easeOutBack, easeInOutBack }

public static class LeanTween
{
    public static LTDescr move(RectTransform rect, Vector3 to, float time)
    {
        LTDescr d = rect.gameObject.AddComponent<LTDescr>();
        d.rect = rect;
        d.from = rect.anchoredPosition;
        d.to = to;
        d.time = time;
        return d;
    }
}

public class LTDescr : MonoBehaviour
{
    internal RectTransform rect;
    internal Vector2 from, to;
    internal float time, passed;
    LeanTweenType ease = LeanTweenType.linear;

    public LTDescr setEase(LeanTweenType type) { ease = type; return this; }

    void Update()
    {
        passed += Time.deltaTime;
        if (passed >= time) { rect.anchoredPosition = to; Destroy(this); return; }
        float t = passed / time, u = t - 1;
        // easeOutBack overshoots the target a little, then settles on it.
        if (ease == LeanTweenType.easeOutBack) t = 1 + u * u * (2.70158f * u + 1.70158f);
        rect.anchoredPosition = new Vector2(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t);
    }
}
