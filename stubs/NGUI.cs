// Stand-in for NGUI, the game's UI library, which can't be had here: widgets only hold their
// values, a button's click sends UIActive to its target, and a tween sets its end value at once.
using UnityEngine;

public class UISprite : Component
{
}

public class UILabel : Component
{
    public string text = "";
    public Color color = Color.white;
}

public class UIButton : Component
{
    public Color defaultColor = Color.white;
}

public class UIButtonMessage : Behaviour
{
    public GameObject target;

    void OnClick()
    {
        if (enabled) target.SendMessage("UIActive", gameObject);
    }
}

public class TweenScale : Component
{
    public static void Begin(GameObject go, float duration, Vector3 scale)
    {
        go.transform.localScale = scale;
    }
}

public class TweenPosition : Component
{
    public static void Begin(GameObject go, float duration, Vector3 pos)
    {
        go.transform.localPosition = pos;
    }
}
