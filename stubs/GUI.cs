// Part of the stand-in for the Unity engine: the immediate-mode GUI. Nothing is rendered; each call
// records what it draws in this frame (kind, text, rectangle, colour and alpha) for the host to print,
// and the host passes in the user's click and typing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public Font font;
        public int fontSize;
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI
    {
        private static readonly GUISkin defaultSkin = new GUISkin();
        private static GUISkin chosenSkin;

        /// <summary>Never null: setting null gives the default skin.</summary>
        public static GUISkin skin
        {
            get => chosenSkin ?? defaultSkin;
            set => chosenSkin = value;
        }

        public static Color color = Color.white;

        /// <summary>What the GUI drew in the frame.</summary>
        public static readonly List<string> drawn = new List<string>();

        /// <summary>Set by the host for one frame: the caption the user clicks, the text the user types.</summary>
        public static string click, typed;

        public static void Label(Rect position, string text) => Draw("label", position, text);

        public static bool Button(Rect position, string text)
        {
            Draw("button", position, text);
            return text == click;
        }

        public static string TextField(Rect position, string text, int maxLength)
        {
            if (typed != null)
                text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
            Draw("text field", position, text);
            return text;
        }

        public static void DrawTexture(Rect position, Texture2D image) => Draw("texture", position, image.name);

        private static void Draw(string kind, Rect position, string text) => drawn.Add($"{kind} \"{text}\" at {position} in {color}");
    }
}
