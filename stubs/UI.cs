// Stand-in for UnityEngine.UI: the members of Image, Button and ScrollRect that the scripts use.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite overrideSprite;
    }

    public class Button : Behaviour { }

    public class ScrollRect : Behaviour
    {
        public float horizontalNormalizedPosition, verticalNormalizedPosition;
    }
}
