// Stand-in for the Unity engine (namespace UnityEngine): the scene's objects and components, only
// what the game calls, each doing the plain thing. There is no renderer: the host (stubs/UnityPlayer)
// says which object is under the finger.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>A destroyed GameObject leaves the scene; a destroyed component leaves its object.</summary>
        public static void Destroy(Object obj)
        {
            // This removes the object at once, while Unity delays destruction until the end of the
            // current frame.
            if (obj is GameObject go) GameObject.live.Remove(go);
            else if (obj is Component c) c.gameObject.components.Remove(c);
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>The scene: every live GameObject, in the order they were made.</summary>
        public static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public bool isStatic;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public static GameObject Find(string name)
        {
            // This matches the whole name against each live object, and the first one made wins;
            // Unity reads a name with '/' as a path and skips inactive objects.
            return live.FirstOrDefault(g => g.name == name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this, name = name };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;
        public void Rotate(Vector3 eulers) { eulerAngles += eulers; }
    }

    public class Collider : Component { }
    public class BoxCollider : Collider { public Vector3 size = new Vector3(1, 1, 1); }

    public class Mesh : Object
    {
        public Vector3[] vertices;
        public Vector2[] uv;
        public int[] triangles;
        public void RecalculateNormals() { }
    }

    public class MeshFilter : Component { public Mesh sharedMesh; }
    public class MeshRenderer : Component { public Material material; }

    public class Shader : Object
    {
        public Shader(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        public Texture mainTexture;
        public Material(Shader shader) { this.shader = shader; }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public static class ImageConversion
    {
        /// <summary>Takes a PNG's width and height from its header; false for anything else.</summary>
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            byte[] sig = { 137, 80, 78, 71, 13, 10, 26, 10 };
            // This only reads the PNG header and decodes no pixels; Unity also loads JPG data,
            // which fails here.
            if (data == null || data.Length < 24 || !data.Take(8).SequenceEqual(sig)) return false;
            tex.width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            tex.height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static Texture2D texture;
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { Cursor.texture = texture; }
    }

    public class Font : Object { }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public static class Resources
    {
        public static T GetBuiltinResource<T>(string path) where T : Object, new()
        {
            return new T { name = path };
        }
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
        public int fontSize;
        public FontStyle fontStyle;
        public Font font;
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public CameraClearFlags clearFlags;
        public Color backgroundColor;

        /// <summary>The live camera on "Main Camera".</summary>
        public static Camera main
        {
            // The camera is found by object name here, while Unity picks the first enabled camera
            // tagged MainCamera.
            get { GameObject go = GameObject.Find("Main Camera"); return go == null ? null : go.GetComponent<Camera>(); }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            // pos is ignored, so every ray starts at the camera and points along +z, unlike Unity,
            // which aims the ray through the screen point.
            return new Ray { origin = transform.position, direction = new Vector3(0, 0, 1) };
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>Stand-in only: the name of the object under the finger, as the host says.</summary>
        public static string pointed;

        /// <summary>Hits the pointed object while it is live and has a BoxCollider.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            GameObject go = pointed == null ? null : GameObject.Find(pointed);
            hitInfo = new RaycastHit { collider = go == null ? null : go.GetComponent<BoxCollider>() };
            return hitInfo.collider != null;
        }
    }
}
