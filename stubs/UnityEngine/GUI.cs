// Stand-in for the Unity engine's immediate-mode GUI: it draws nothing but records what each frame
// shows, refuses a missing texture as a real screen could not draw it, and gives this frame's click
// to the first button that holds it.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public static class GUI {

    public static GUISkin skin;
    // what this frame drew, in order
    public static readonly List<string> drawn = new List<string>();

    public static void DrawTexture(Rect position, Texture image)
    {
        if (image == null)
            throw new ArgumentNullException(nameof(image), "no texture to draw at " + position);
        drawn.Add("texture " + image.name + " " + position);
    }

    public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
    {
        DrawTexture(position, image);
    }

    public static bool Button(Rect position, string text, GUIStyle style)
    {
        drawn.Add("button " + style.normal.background?.name + " " + position);
        if (Input.click == null || !position.Contains(Input.click.Value))
            return false;
        Input.click = null;
        return true;
    }

    public static void Label(Rect position, string text, GUIStyle style)
    {
        drawn.Add("label " + text + " " + position);
    }
}

public class GUIStyleState {

    public Texture2D background;
    public Color textColor;
}

public class GUIStyle {

    public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
    public int fontSize;
}

public class GUISkin {

    public GUIStyle[] customStyles;
}
}
