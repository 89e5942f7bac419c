// Stand-in for the Unity engine's UI: no device, the components keep their values.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
    }
}
