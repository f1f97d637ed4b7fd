// Stand-in for Unity's Animation and AudioSource: clips are frame ranges played in game time,
// nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public AnimationClip clip;
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        AnimationState playing;
        float playedAt;

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : null;

        // A clip of the frames first to last at 30 frames a second; the loop frame adds one.
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame = false) =>
            states[newName] = new AnimationState { clip = new AnimationClip { name = newName, length = (lastFrame - firstFrame + (addLoopFrame ? 1 : 0)) / 30f } };

        public AnimationClip GetClip(string name) => this[name]?.clip;

        public void CrossFade(string animation)
        {
            if (!states.TryGetValue(animation, out playing))
                Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
            // Switches at once and restarts playback, whereas Unity fades in over 0.3 seconds by
            // default.
            playedAt = Time.time;
        }

        /// <summary>
        /// False after one clip length divided by speed even for a looping clip, unlike Unity,
        /// where looping states keep playing.
        /// </summary>
        public bool isPlaying => playing != null && Time.time - playedAt < playing.clip.length / playing.speed;
        public bool IsPlaying(string name) => isPlaying && playing.clip.name == name;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float playedAt = float.MinValue;

        public void Play() => playedAt = Time.time;

        public bool isPlaying => clip && Time.time - playedAt < clip.length;
    }
}
