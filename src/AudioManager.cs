using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource[] sources;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlaySound(int _index)
    {
        if(sources[_index] != null)
            sources[_index].Play();
    }

    public void StopSound(int _index)
    {
        if (sources[_index] != null)
            sources[_index].Stop();
    }

    public void ChangePitch(int _index, float _pitch)
    {
        if (sources[_index] != null)
            sources[_index].pitch = _pitch;
    }
}
