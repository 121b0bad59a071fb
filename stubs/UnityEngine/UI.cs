// Stand-in for Unity's UI components: only what the scripts call.

namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}

public class Image : Component
{
    public Color color = new(1, 1, 1, 1);
}
