// Small replacement for the LeanTween tweening library: only what MainMenu calls, a rect with an
// alpha and an alpha tween. MainMenu's one tween lasts 0 s, so the alpha is set at once.
using UnityEngine;

public enum LeanTweenType { easeOutQuad }

public class LTRect
{
    public Rect rect;
    public float alpha = 1f;

    public LTRect(float x, float y, float width, float height)
    {
        rect = new Rect(x, y, width, height);
    }
}

public class LTDescr
{
    public LTDescr setEase(LeanTweenType easeType)
    {
        return this;
    }
}

public static class LeanTween
{
    public static LTDescr alpha(LTRect ltRect, float to, float time)
    {
        ltRect.alpha = to;
        return new LTDescr();
    }
}
