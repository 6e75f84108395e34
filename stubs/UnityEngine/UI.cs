// Stand-in for Unity's UI (UnityEngine.UI): components that hold what is shown; a tap is
// onClick.Invoke().
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public class ButtonClickedEvent
        {
            readonly List<Action> _listeners = new List<Action>();

            public void AddListener(Action call)
            {
                _listeners.Add(call);
            }

            public void RemoveAllListeners()
            {
                _listeners.Clear();
            }

            public void Invoke()
            {
                foreach (Action call in _listeners.ToArray())
                    call();
            }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
        /// <summary>
        /// Unlike Unity, where Image.color is a Color and fillAmount is clamped to 0..1, these are
        /// plain fields.
        /// </summary>
        public Color32 color;
        public float fillAmount;
    }
}
