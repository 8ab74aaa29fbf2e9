// Stand-in for 2D Toolkit (tk2dSprite, tk2dButton) and EasyFont (EasyFontTextMesh):
// components that keep their values and draw nothing.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = Color.white;
}

public class tk2dButton : MonoBehaviour
{
}

public class EasyFontTextMesh : MonoBehaviour
{
}
