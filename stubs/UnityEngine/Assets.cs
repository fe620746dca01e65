// A plain stand-in for the Unity engine: assets, sound and the renderer, which keep what they are given and draw nothing.
namespace UnityEngine
{
    public static class Application
    {
        // The Assets folder beside the built program; the build copies Assets/ there.
        public static string dataPath => Path.Combine(AppContext.BaseDirectory, "Assets");
        public static string streamingAssetsPath => Directory.CreateDirectory(Path.Combine(dataPath, "StreamingAssets")).FullName;
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new() =>
            File.Exists(Path.Combine(Application.dataPath, "Resources", path + ".png")) ? new T { name = path } : null;
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying { get; private set; }
        // The host's record of the last clip given to PlayOneShot.
        public AudioClip lastOneShot { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX;
        public bool enabled = true;
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }
}
