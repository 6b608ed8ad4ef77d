// Stand-in for the Unity engine, not Unity itself: the built-in components that the game's scripts
// use. Positions are plain sums of the parents' positions (no rotation or scale in between).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                Host.Refresh(gameObject);
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Vector3 TransformPoint(Vector3 point) { return position + point; }
    }

    public class RectTransform : Transform { }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = (Vector3)screenPoint - rect.position;
            return true;
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object
    {
        AudioClip() { }
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    // Plays nothing aloud: a source counts as playing while its clip lasts in game time.
    public class AudioSource : Behaviour
    {
        float playingUntil = -1f;
        public AudioClip clip;
        public bool mute;
        public bool isPlaying { get { return clip != null && Time.time < playingUntil; } }
        public void Play() { playingUntil = Time.time + (clip == null ? 0f : clip.length); }
        public void Stop() { playingUntil = -1f; }
    }

    public class Camera : Behaviour { }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    // Nothing is drawn, so playing an effect shows nothing.
    public class ParticleSystem : Component
    {
        public void Play() { }
    }
}
