// Stand-in for the UI library's label (UILabel), which cannot run here: it holds what the scripts set
// and draws nothing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
    public int fontSize;
    public Color gradientTop;
    public Color gradientBottom;
}
