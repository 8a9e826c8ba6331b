// Stand-in for Unity's UI components (UnityEngine.UI): Text, Image and Toggle keep what a player
// would see; nothing is drawn. Only what the game and its start call. Not Unity's code.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
        public Color color { get; set; }
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; }
    }

    public class Toggle : Behaviour
    {
        public bool isOn { get; set; }
    }
}
