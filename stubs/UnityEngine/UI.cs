// The stand-in for Unity's UI module: texts, images and the dropdown hold their values; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Dropdown : Behaviour
    {
        public class OptionData
        {
            public string text;
        }

        public List<OptionData> options = new List<OptionData>();
        public int value;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }
}
