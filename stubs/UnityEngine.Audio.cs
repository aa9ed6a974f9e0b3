// Stand-in for Unity's UnityEngine.Audio (Unity is the host and is not on these machines): an
// AudioMixer that keeps its exposed parameters. As in Unity, the mixer is not ready while Awake runs:
// what is set then is lost. No sound is played.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            if (!Engine.awaking)
            {
                parameters[name] = value;
            }
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return parameters.TryGetValue(name, out value);
        }
    }
}
