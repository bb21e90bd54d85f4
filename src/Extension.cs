/*
 * Extension methods that drive uGUI Text, Image and RawImage appearance through DOTween: localized
 * text lookup, one-second alpha fades, instant alpha changes and a scrambled check-mark reveal.
 * Each helper first calls DOComplete on its target, so a tween still running jumps to its end
 * before the new change applies. The fades return their Tweener so callers can chain callbacks.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static class Extension
{
    /// <summary>
    /// Set the UI Text with text id
    /// </summary>
    /// <param name="text">UI Text</param>
    /// <param name="textId">Text Id</param>
    public static void SetText(this Text text, TextID textId)
    {
        // The lookup key is the enum's integer value as a decimal string, so a TextID whose value
        // is 12 is requested as "12".
        text.text = LanguageManager.Instance.GetText(((int)textId).ToString());
    }

    public static Tweener ShowImage(this Image image)
    {
        image.DOComplete();
        return image.DOFade(1, 1);
    }

    public static Tweener HideImage(this Image image)
    {
        image.DOComplete();
        return image.DOFade(0, 1);
    }

    public static Tweener ShowImage(this Image image,bool raycastTarget)
    {
        image.DOComplete();
        image.raycastTarget = raycastTarget;
        return image.DOFade(1, 1);
    }

    public static Tweener HideImage(this Image image, bool raycastTarget)
    {
        image.DOComplete();
        image.raycastTarget = raycastTarget;
        return image.DOFade(0, 1);
    }

    public static void HideRawImage(this RawImage image)
    {
        image.DOComplete();
        // When the one-second fade ends, the whole GameObject is deactivated rather than just left
        // transparent.
        image.DOFade(0, 1).OnComplete(() => image.gameObject.SetActive(false));
    }

    public static void InVisiable(this Image image)
    {
        image.DOComplete();
        Color color = image.color;
        color.a = 0;
        image.color = color;
    }

    public static void Visiable(this Image image)
    {
        image.DOComplete();
        Color color = image.color;
        color.a = 1;
        image.color = color;
    }

    /// <summary>
    /// password right <===> ✓
    /// </summary>
    public static Tweener PasswordRight(this Text text)
    {
        text.DOComplete();
        // Over half a second the text scrambles through all character sets before settling on the
        // check mark; the third argument enables rich text.
        return text.DOText("✓", 0.5f,true,ScrambleMode.All);
    }

    public static Tweener HideText(this Text text)
    {
        text.DOComplete();
        return text.DOFade(0, 1);
    }

    public static Tweener ShowText(this Text text)
    {
        text.DOComplete();
        return text.DOFade(1, 1);
    }

    public static void InVisiable(this Text text)
    {
        text.DOComplete();
        Color color = text.color;
        color.a = 0;
        text.color = color;
    }

    public static void Visiable(this Text text)
    {
        text.DOComplete();
        Color color = text.color;
        color.a = 1;
        text.color = color;
    }
}
