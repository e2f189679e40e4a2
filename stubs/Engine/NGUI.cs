// Stand-in for NGUI, the UI kit the menus are built with: only the widgets and tweens the game's
// scripts call. Nothing is drawn; widgets keep their text, sprite name and colour, and the tweens
// move their value over the given time each frame, on real time as NGUI does.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = new Color(1f, 1f, 1f, 1f);

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UISprite : UIWidget
{
    public string spriteName = string.Empty;
}

public class UIInput : MonoBehaviour
{
    public string value = string.Empty;
}

public abstract class UITweener : MonoBehaviour
{
    public AnimationCurve animationCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
    public float duration = 1f;
    float elapsed;

    protected abstract void OnUpdate(float factor);

    void Update()
    {
        elapsed += Time.unscaledDeltaTime;
        float factor = duration <= 0f ? 1f : elapsed / duration;
        OnUpdate(animationCurve.Evaluate(factor));
        if (factor >= 1f) enabled = false;
    }

    public static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
    {
        T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
        comp.duration = duration;
        comp.elapsed = 0f;
        comp.animationCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        comp.enabled = true;
        if (duration <= 0f)
        {
            comp.OnUpdate(1f);
            comp.enabled = false;
        }
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    /// <summary>
    /// Moves the world position, whereas NGUI's TweenPosition tweens localPosition unless its
    /// worldSpace option is set, which this stub lacks.
    /// </summary>
    protected override void OnUpdate(float factor) { transform.position = Vector3.Lerp(from, to, factor); }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        comp.from = go.transform.position;
        comp.to = pos;
        return Begin<TweenPosition>(go, duration);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
        comp.from = go.transform.localScale;
        comp.to = scale;
        return Begin<TweenScale>(go, duration);
    }
}

public class TweenAlpha : UITweener
{
    public float from, to;

    protected override void OnUpdate(float factor)
    {
        UIWidget w = GetComponent<UIWidget>();
        // Only a UIWidget fades here; NGUI's TweenAlpha also fades a panel or a renderer's
        // material, which this stub leaves untouched.
        if (w != null) w.alpha = from + (to - from) * factor;
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
        UIWidget w = go.GetComponent<UIWidget>();
        comp.from = w != null ? w.alpha : 1f;
        comp.to = alpha;
        return Begin<TweenAlpha>(go, duration);
    }
}
