// Stand-in for Unity's Animator, written for this project; not Unity's code.
// It keeps its parameters, speed, layer weights and the state last named in Play; there are no
// clips, so a method an animation event would call is called by the host with SendMessage.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        Dictionary<int, float> layerWeights = new Dictionary<int, float>();

        public float speed = 1f;
        public string playing;

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) && v is int i ? i : 0;
        public void SetTrigger(string name) => parameters[name] = true;
        public void SetLayerWeight(int layerIndex, float weight) => layerWeights[layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => layerWeights.TryGetValue(layerIndex, out float w) ? w : 0f;
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => playing = stateName;

        internal override Component CopyState()
        {
            var copy = (Animator)MemberwiseClone();
            copy.parameters = new Dictionary<string, object>(parameters);
            copy.layerWeights = new Dictionary<int, float>(layerWeights);
            return copy;
        }
    }
}
