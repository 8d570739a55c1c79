// Small working replacement for the NGUI interface kit: widgets that keep their size, depth and
// colour (with MakePixelPerfect and keepAspectRatio), tweens that animate in the frame loop,
// NGUITools and the inventory example types. Not NGUI's code: written from the scripts' calls.
// NGUI's own input (clicks, OnPress, OnDrag) is the host's part: a test sends those messages.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

    public int depth;
    public Color color = Color.white;
    [SerializeField] int mWidth = 100, mHeight = 100;
    [SerializeField] AspectRatioSource mKeep;
    [SerializeField] float mAspect = 1;

    public float alpha { get { return color.a; } set { color.a = value; } }

    /// <summary>Setting it records the current aspect ratio, which the other side then follows.</summary>
    public AspectRatioSource keepAspectRatio
    {
        get { return mKeep; }
        set { mKeep = value; mAspect = mHeight == 0 ? 1 : (float)mWidth / mHeight; }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value; if (mKeep == AspectRatioSource.BasedOnWidth) mHeight = Mathf.RoundToInt(value / mAspect); }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value; if (mKeep == AspectRatioSource.BasedOnHeight) mWidth = Mathf.RoundToInt(value * mAspect); }
    }

    /// <summary>Sizes the widget to its art's own size.</summary>
    public virtual void MakePixelPerfect() { }

    protected void SetNativeSize(int w, int h)
    {
        mWidth = w;
        mHeight = h;
    }
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
    public override void MakePixelPerfect() { if (mainTexture) SetNativeSize(mainTexture.width, mainTexture.height); }
}

public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;
    public override void MakePixelPerfect() { if (sprite2D) SetNativeSize((int)sprite2D.rect.width, (int)sprite2D.rect.height); }
}

public class UILabel : UIWidget
{
    public string text;
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

public class UIPanel : MonoBehaviour { }

public class UIProgressBar : MonoBehaviour
{
    [SerializeField] float mValue;
    public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UI2DSpriteAnimation : MonoBehaviour
{
    public Sprite[] frames;
}

/// <summary>Base of the tweens: plays its factor from 0 to 1 (or back) over duration seconds.</summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float factor;
    [SerializeField] int mDirection;

    public void PlayForward() { Play(1); }
    public void PlayReverse() { Play(-1); }

    void Play(int direction)
    {
        mDirection = direction;
        enabled = true;
        if (duration <= 0) Sample(direction);
    }

    void Update()
    {
        if (mDirection == 0) return;
        Sample(factor + mDirection * Time.deltaTime / duration);
    }

    void Sample(float f)
    {
        factor = Mathf.Clamp01(f);
        OnUpdate(factor);
        if (factor == (mDirection > 0 ? 1 : 0)) { mDirection = 0; enabled = false; }
    }

    protected abstract void OnUpdate(float f);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    public bool worldSpace;

    protected override void OnUpdate(float f)
    {
        Vector3 v = Vector3.Lerp(from, to, f);
        if (worldSpace) transform.position = v; else transform.localPosition = v;
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return Begin(go, duration, pos, false); }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
    {
        TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        tween.worldSpace = worldSpace;
        tween.from = worldSpace ? go.transform.position : go.transform.localPosition;
        tween.to = pos;
        tween.duration = duration;
        tween.factor = 0;
        tween.PlayForward();
        return tween;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = new Vector3(1, 1, 1), to = new Vector3(1, 1, 1);
    protected override void OnUpdate(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;
    /// <summary>The euler angles reached; the engine stand-in draws no rotation.</summary>
    public Vector3 value;
    protected override void OnUpdate(float f) { value = Vector3.Lerp(from, to, f); }
}

public class TweenAlpha : UITweener
{
    public float from = 1, to;
    public float value = 1;

    protected override void OnUpdate(float f)
    {
        value = from + (to - from) * f;
        UIWidget widget = GetComponent<UIWidget>();
        if (widget) widget.alpha = value;
    }
}

public static class NGUITools
{
    /// <summary>Sends the message to every active object.</summary>
    public static void Broadcast(string funcName)
    {
        foreach (Transform t in Object.FindObjectsOfType<Transform>()) t.gameObject.SendMessage(funcName);
    }

    /// <summary>Both ends included.</summary>
    public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}

public class InvBaseItem
{
    public int id16;
    public string name;
    public int minItemLevel = 1, maxItemLevel = 50;
}

public class InvGameItem
{
    public enum Quality { Broken, Poor, Worn, Plain, Sturdy, Fine, Good, Superior, Rare, Epic, Legendary, Mythic }

    public readonly int id;
    public readonly InvBaseItem baseItem;
    public Quality quality = Quality.Sturdy;
    public int itemLevel = 1;

    public InvGameItem(int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }
}

/// <summary>Holds item definitions; FindByID looks through every active database.</summary>
public class InvDatabase : MonoBehaviour
{
    public List<InvBaseItem> items = new List<InvBaseItem>();

    public static InvBaseItem FindByID(int id)
    {
        return Object.FindObjectsOfType<InvDatabase>().SelectMany(db => db.items).FirstOrDefault(i => i.id16 == id);
    }
}

public class InvEquipment : MonoBehaviour
{
    /// <summary>The equipped items, in the order they were equipped.</summary>
    public List<InvGameItem> equipped = new List<InvGameItem>();
    public void Equip(InvGameItem item) { equipped.Add(item); }
}
