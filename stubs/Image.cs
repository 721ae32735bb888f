// Stand-in for Unity's UI image.
namespace UnityEngine.UI;

public class Image : Component
{
    public Color color = Color.white;
}
