// Small replacement for the LeanTween tweening library: only what MainMenu calls. A rect with an
// alpha, and an alpha tween; a tween of time 0 sets the alpha at once, a longer one on the frames
// after, in steps of the engine's frame.
using UnityEngine;

public enum LeanTweenType { linear, easeOutQuad }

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
    public LeanTweenType ease;

    public LTDescr setEase(LeanTweenType easeType)
    {
        ease = easeType;
        return this;
    }
}

public static class LeanTween
{
    public static LTDescr alpha(LTRect ltRect, float to, float time)
    {
        if (time <= 0f)
        {
            ltRect.alpha = to;
        }
        else
        {
            new GameObject("LeanTween").AddComponent<AlphaTween>().Begin(ltRect, to, time);
        }
        return new LTDescr();
    }

    class AlphaTween : MonoBehaviour
    {
        LTRect target;
        float from;
        float to;
        float duration;
        float passed;

        public void Begin(LTRect ltRect, float to, float time)
        {
            target = ltRect;
            from = ltRect.alpha;
            this.to = to;
            duration = time;
        }

        void Update()
        {
            passed += Time.deltaTime;
            target.alpha = Mathf.Lerp(from, to, passed / duration);
            if (passed >= duration)
            {
                Destroy(gameObject);
            }
        }
    }
}
