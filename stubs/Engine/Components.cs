// Stand-in for Unity's built-in components. Nothing is drawn or heard: each keeps the state that
// the scripts set, so the start program can print it, and a sound played prints its clip's name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        public void SetColor(string name, Color value) => color = value;
    }

    public class Renderer : Behaviour
    {
        Material own;
        public Material material => own ??= new Material();
        internal override void Cloned() => own = null;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class CanvasRenderer : Component { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1;
        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"sound: {clip?.name}{(mute ? " (muted)" : "")}");
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, List<StateMachineBehaviour>> stateBehaviours = new Dictionary<string, List<StateMachineBehaviour>>();
        string state = "";

        /// <summary>Leaves the current state, calling OnStateExit of its behaviours, and enters the named one.</summary>
        public void Play(string stateName)
        {
            var left = state;
            state = stateName;
            if (stateBehaviours.TryGetValue(left, out var list))
                foreach (var b in list) b.OnStateExit(this, new AnimatorStateInfo(), 0);
        }

        // No transitions are run here, so nothing reads the parameters.
        public void SetBool(string name, bool value) { }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main => FindObjectOfType<Camera>();

        // An orthographic camera: the screen spans 2 * orthographicSize world units in height.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float height = orthographicSize * 2, width = height * Screen.width / Screen.height;
            var centre = transform.position;
            return new Vector3(centre.x + (position.x / Screen.width - 0.5f) * width, centre.y + (position.y / Screen.height - 0.5f) * height, position.z);
        }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point) => Object.FindObjectsOfType<BoxCollider2D>().FirstOrDefault(b =>
            b.enabled && Math.Abs(point.x - b.transform.position.x) <= b.size.x / 2 && Math.Abs(point.y - b.transform.position.y) <= b.size.y / 2);
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
        // Nothing is drawn here, so there are no bounds or normals to keep.
        public void RecalculateBounds() { }
        public void RecalculateNormals() { }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
        // Each copy of a prefab gets its own mesh, as MeshFilter.mesh gives in Unity.
        internal override void Cloned() => mesh = new Mesh { vertices = (Vector3[])mesh.vertices.Clone(), triangles = mesh.triangles };
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour { }
}
