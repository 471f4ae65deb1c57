// Lookups into the running scene for the tests; the engine's state is static, so tests run one at a time.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Lab
{
    public static Transform Player { get { return GameObject.Find("Player").transform; } }
    public static Slider Health { get { return Get<Slider>("Health"); } }
    public static Slider Oxygen { get { return Get<Slider>("Oxygen"); } }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static string TextOf(string name)
    {
        return Get<Text>(name).text;
    }

    public static int Scene()
    {
        return UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
    }
}
