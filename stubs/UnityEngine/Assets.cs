// Stand-in for Unity: assets (Material, Font, Sprite, TextAsset, Resources) and the components that show
// them (TextMesh and the renderers). Nothing is drawn: the components hold what the scripts set.
using System;
using System.IO;

namespace UnityEngine {

    public class Material : Object {
    }

    public class Font : Object {
    }

    public struct Bounds {
        public Vector3 size;
    }

    public class Sprite : Object {
        public Bounds bounds;
    }

    public class TextAsset : Object {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public static class Resources {
        // the asset under the game's Assets/Resources folder (copied beside the program), null where there is none
        public static T Load<T>(string path) where T : Object {
            var folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0) return null;
            // This gives an empty T named after the file, whereas Unity loads the asset's
            // contents.
            var asset = (T)Activator.CreateInstance(typeof(T));
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }

    public class TextMesh : Component {
        public string text;
        public Font font;
    }

    public class Renderer : Component {
        public Material material;
    }

    public class MeshRenderer : Renderer {
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
    }

    public class LineRenderer : Renderer {
        public float startWidth;
        public float endWidth;
        public Vector3[] positions;

        public void SetPositions(Vector3[] positions) => this.positions = positions;
    }

    public struct Vector2 {
        public float x;
        public float y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3 {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion {
        public static Quaternion identity => new Quaternion();
    }
}
