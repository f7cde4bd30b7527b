// Plain stand-in for TextMeshPro (TMPro), written for these scripts: a text component that keeps its string and
// draws nothing.
namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component
    {
        public string text = "";
    }
}
