// Stand-in for Unity: objects and components: GameObjects in the loaded scene, Instantiate (a copy as Unity's
// serialization makes it), Destroy, Find, Transform, MonoBehaviour and [SerializeField].
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Object {

        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>
        /// The rotation argument is ignored here, unlike Unity, where the copy takes the given
        /// rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            var copy = (original as GameObject).Copy(null);
            copy.transform.position = position;
            return copy as T;
        }

        /// <summary>
        /// The object leaves the scene at once here, unlike Unity, which destroys it after the
        /// current frame's updates; the cast also throws for a component, which Unity would
        /// destroy.
        /// </summary>
        public static void DestroyObject(Object obj) {
            var gameObject = (GameObject)obj;
            gameObject.transform.parent = null;
            gameObject.Leave();
        }
    }

    public class GameObject : Object {

        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;
        bool active = true;

        public GameObject() {
            name = "New Game Object";
            transform = AddComponent<Transform>();
            Engine.objects.Add(this); // a new object joins the loaded scene
        }

        public bool activeInHierarchy => inScene && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

        Component Add(Type type) {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            foreach (var field in Serialized(type)) { // the serializer's empty list where the scene set none
                if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>) && field.GetValue(component) == null) {
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
                }
            }
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
            return component;
        }

        static IEnumerable<FieldInfo> Serialized(Type type) =>
            type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField)));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Inactive objects are searched here, unlike Unity, whose GetComponentInChildren() finds
        /// components only on active GameObjects.
        /// </summary>
        public T GetComponentInChildren<T>() {
            var found = GetComponent<T>();
            foreach (var child in transform.children) {
                if (found != null) break;
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        internal GameObject Copy(Transform parent) {
            var copy = new GameObject { name = name, tag = tag, active = active };
            copy.transform.position = transform.position;
            copy.transform.localScale = transform.localScale;
            copy.transform.parent = parent;
            foreach (var component in components.Where(c => !(c is Transform))) {
                var to = copy.Add(component.GetType());
                foreach (var field in Serialized(component.GetType())) { // lists and arrays are copied, not shared
                    var value = field.GetValue(component);
                    if (value is Array array) value = array.Clone();
                    else if (value is IList) value = Activator.CreateInstance(field.FieldType, value);
                    field.SetValue(to, value);
                }
            }
            foreach (var child in transform.children) child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal void Leave() {
            inScene = false;
            Engine.objects.Remove(this);
            foreach (var child in transform.children) child.gameObject.Leave();
        }
    }

    public class Component : Object {

        public GameObject gameObject { get; internal set; }

        public override string name { get => gameObject.name; set => gameObject.name = value; }
    }

    public class Transform : Component {

        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent {
            get => parentTransform;
            set {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class MonoBehaviour : Component {

        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }
}
