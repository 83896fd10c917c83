// Stand-in for the NGUI interface library, written from the game's calls: widgets that hold what they
// show (the host prints it), the button message and the scale tween. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;

    /// <summary>
    /// Sizes the widget to its sprite in the atlas; there is no atlas here.
    /// </summary>
    public void MakePixelPerfect() { }
}

public class UISlider : MonoBehaviour
{
    public float sliderValue;
}

public class UIGrid : MonoBehaviour
{
}

/// <summary>
/// A click sends functionName to target, or to its own object when target is empty.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        (target != null ? target : gameObject).SendMessage(functionName);
    }
}

public class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
    }

    public Method method;
}

/// <summary>
/// Brings the object's localScale from where it was to a target over a duration of game time.
/// </summary>
public class TweenScale : UITweener
{
    Vector3 from;
    Vector3 to;
    float duration;
    float factor = 1f;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = go.GetComponent<TweenScale>();
        if (tween == null) tween = go.AddComponent<TweenScale>();
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.duration = duration;
        tween.factor = 0f;
        return tween;
    }

    void Update()
    {
        if (factor >= 1f) return;
        factor += Time.deltaTime / duration;
        float f = factor > 1f ? 1f : factor;
        if (method == Method.EaseIn) f = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - f));
        else if (method == Method.EaseOut) f = Mathf.Sin(0.5f * Mathf.PI * f);
        else if (method == Method.EaseInOut) f = f - Mathf.Sin(2f * Mathf.PI * f) / (2f * Mathf.PI);
        transform.localScale = Vector3.Lerp(from, to, f);
    }
}
