// Stand-in for the Unity engine: animation clips with their events, and the components that are no device here.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal class Clip
        {
            public string name, function, parameter;
            public float length, eventTime;
        }

        public float speed = 1;
        List<Clip> clips = new List<Clip>();
        List<string> bools = new List<string>();
        Clip playing;
        float clipTime;

        // the scene's set-up gives the clips: a trigger or a bool of the clip's name plays it, and its event calls function
        public void AddClip(string name, float length, float eventTime, string function, string parameter = null)
        {
            clips.Add(new Clip { name = name, length = length, eventTime = eventTime, function = function, parameter = parameter });
        }

        public void Play(string stateName)
        {
            playing = clips.Find(c => c.name == stateName);
            clipTime = 0;
        }

        public void SetTrigger(string name)
        {
            if (clips.Exists(c => c.name == name)) Play(name);
        }

        public void SetBool(string name, bool value)
        {
            if (value && !bools.Contains(name)) SetTrigger(name);
            bools.Remove(name);
            if (value) bools.Add(name);
        }

        internal void Advance(float deltaTime)
        {
            Clip clip = playing;
            if (clip == null) return;
            float before = clipTime;
            clipTime += deltaTime * speed;
            if (before < clip.eventTime && clipTime >= clip.eventTime) gameObject.SendMessage(clip.function, clip.parameter);
            if (clipTime >= clip.length && playing == clip) playing = null;
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
        }
    }

    public class SpriteRenderer : Component
    {
        public int sortingOrder;
        public Color color = new Color(1, 1, 1);
    }
}
