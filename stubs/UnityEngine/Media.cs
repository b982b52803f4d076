// A stand-in for the Unity engine (not Unity's code): sprites, texts, sounds and the camera. What would be drawn
// or heard is printed by Host.
namespace UnityEngine
{
    /// <summary>
    /// Text and volume log only when the value changes, and LoadScene only stores the name in
    /// Host.pendingScene.
    /// </summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public bool flipX, flipY;
        public Color color = new Color(1, 1, 1, 1);
        public Vector2 size;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        float vol = 1;
        public bool isPlaying { get; private set; }
        public float volume
        {
            get { return vol; }
            set { if (vol != value && isPlaying) Host.Log(gameObject.name + " volume " + value.ToString("0.###")); vol = value; }
        }
        public void Play()
        {
            isPlaying = true;
            Host.Log(gameObject.name + " play " + (clip == null ? "-" : clip.name) + " volume " + vol.ToString("0.###") + (loop ? " loop" : ""));
        }
        public void Stop()
        {
            if (isPlaying) Host.Log(gameObject.name + " stop");
            isPlaying = false;
        }
        public void PlayOneShot(AudioClip c, float v)
        {
            Host.Log(gameObject.name + " play " + (c == null ? "-" : c.name) + " volume " + v.ToString("0.###") + " once");
        }
    }

    public class Camera : Behaviour
    {
        static readonly Camera cam = new Camera();
        public static Camera main { get { return cam; } }
        // 400x240ピクセルの画面を (-2,-1.2)-(2,1.2) に写す
        public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3(p.x / 100f - 2f, p.y / 100f - 1.2f, 0); }
    }

    public static class Debug
    {
        /// <summary>
        /// A null argument throws here, unlike Unity, which logs "Null".
        /// </summary>
        public static void Log(object o) { Host.Log(o.ToString()); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string t = "";
        public string text
        {
            get { return t; }
            set { if (t != value) Host.Log("text " + gameObject.name + ": " + (value ?? "").Replace("\n", "\\n")); t = value ?? ""; }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string name) { Host.pendingScene = name; }
        public static Scene GetActiveScene() { return new Scene { name = Host.sceneName }; }
    }
}
