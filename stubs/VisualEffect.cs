// Stand-in for Unity's Visual Effect Graph package: an effect only records whether it plays.
namespace UnityEngine.Experimental.VFX
{
    public class VisualEffect : Behaviour
    {
        public bool isPlaying { get; private set; } = true;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
