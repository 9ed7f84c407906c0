// Stand-in for the Unity engine (not the engine's own code): the host side that runs it. It keeps the
// scene (its objects in creation order, found by tag), builds scenes from the builders registered with
// it, runs the frames and takes the input a player gives. The rest of the stand-in calls it; a program
// that plays the game uses its public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        // The messages a frame sends, by index into Component.m_Messages
        static readonly string[] s_MessageNames = { "Awake", "Start", "FixedUpdate", "Update", "LateUpdate", "OnGUI" };
        const int Awake = 0, Start = 1, FixedUpdate = 2, Update = 3, LateUpdate = 4, OnGUI = 5;

        static Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        static List<GameObject> s_Objects = new List<GameObject>();
        static Dictionary<string, List<GameObject>> s_Tags = new Dictionary<string, List<GameObject>>();
        static List<GameObject> s_Destroy = new List<GameObject>();
        static Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        static Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();
        static bool s_Building;
        static long s_NextId;
        internal static string s_Load;

        // Set by Application.Quit
        public static bool quit { get; internal set; }

        // Called with the scene's name each time a scene is loaded
        public static Action<string> sceneLoaded;

        public static void AddScene(string name, Action build)
        {
            s_Scenes[name] = build;
        }

        // Destroys every scene object, builds the named scene, then wakes its active objects in
        // creation order; their Start comes with the next frame
        public static void LoadScene(string name)
        {
            Action build;
            if (!s_Scenes.TryGetValue(name, out build))
            {
                Console.WriteLine("no scene named " + name);
                return;
            }
            foreach (GameObject obj in s_Objects)
            {
                Forget(obj);
            }
            s_Objects.Clear();
            s_Tags.Clear();
            s_Destroy.Clear();
            s_Load = null;

            s_Building = true;
            try
            {
                build();
            }
            finally
            {
                s_Building = false;
            }
            // Objects are woken in creation order here; Unity does not promise any order of Awake
            // between objects.
            for (int i = 0; i < s_Objects.Count; i++)
            {
                Wake(s_Objects[i]);
            }
            if (sceneLoaded != null)
            {
                sceneLoaded(name);
            }
        }

        // One fixed step of 0.02 s
        public static void Frame()
        {
            Time.s_Frames++;
            Send(-1);
            // Every Frame sends exactly one FixedUpdate, before Update, unlike Unity, where a
            // frame can run no fixed step or several depending on the time that has passed.
            Send(FixedUpdate);
            Send(Update);
            foreach (GameObject obj in s_Objects)
            {
                foreach (Component component in obj.m_Components)
                {
                    if (!obj.m_Active || !(component is Behaviour behaviour) || !behaviour.enabled)
                    {
                        continue;
                    }
                    if (component is Animator animator)
                    {
                        animator.Advance();
                    }
                    else if (component is AudioSource source)
                    {
                        source.Advance();
                    }
                }
            }
            Send(LateUpdate);
            // OnGUI is sent once a frame here, while Unity can call it several times per frame,
            // once for each GUI event.
            Send(OnGUI);

            foreach (GameObject obj in s_Destroy)
            {
                if (!obj.m_Destroyed)
                {
                    s_Objects.Remove(obj);
                    s_Tags[obj.m_Tag].Remove(obj);
                    Forget(obj);
                }
            }
            s_Destroy.Clear();
            Input.s_ButtonBefore = Input.s_Button;
            Input.s_KeysBefore = new HashSet<KeyCode>(Input.s_Keys);
            if (s_Load != null)
            {
                string level = s_Load;
                s_Load = null;
                LoadScene(level);
            }
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        // Pixels from the bottom-left of the screen
        public static void SetPointer(float x, float y)
        {
            Input.s_Mouse = new Vector3(x, y, 0);
        }

        public static void SetButton(bool down)
        {
            Input.s_Button = down;
        }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                Input.s_Keys.Add(key);
            }
            else
            {
                Input.s_Keys.Remove(key);
            }
        }

        // An asset outside the scene: never found, updated or woken; Instantiate clones it into the scene
        public static GameObject MakePrefab(string name)
        {
            return new GameObject(name, false);
        }

        public static AudioClip MakeClip(string name, int samples, int frequency)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.m_Samples = samples;
            clip.m_Frequency = frequency;
            return clip;
        }

        // The scene's active objects in creation order
        public static GameObject[] Objects()
        {
            return s_Objects.FindAll(obj => obj.m_Active).ToArray();
        }

        public static string StateOf(Animator animator)
        {
            return animator.m_State;
        }

        public static IReadOnlyDictionary<string, float> FloatsOf(Renderer renderer)
        {
            if (renderer.m_Material == null)
            {
                return new Dictionary<string, float>();
            }
            return renderer.m_Material.m_Floats;
        }

        internal static void Enter(GameObject obj)
        {
            obj.m_InScene = true;
            obj.m_Id = s_NextId++;
            s_Objects.Add(obj);
            Tagged(obj.m_Tag).Add(obj);
        }

        internal static void Retag(GameObject obj, string tag)
        {
            if (obj.m_InScene && tag != obj.m_Tag)
            {
                // Any string is accepted as a tag here, whereas Unity throws when a tag is not
                // defined in its tag list.
                s_Tags[obj.m_Tag].Remove(obj);
                List<GameObject> list = Tagged(tag);
                int index = list.Count;
                while (index > 0 && list[index - 1].m_Id > obj.m_Id)
                {
                    index--;
                }
                list.Insert(index, obj);
            }
            obj.m_Tag = tag;
        }

        internal static GameObject FindWithTag(string tag)
        {
            List<GameObject> list;
            // A tag that no object has gives null here, unlike Unity, which throws for a tag that
            // is not defined.
            if (s_Tags.TryGetValue(tag, out list))
            {
                foreach (GameObject obj in list)
                {
                    if (obj.m_Active)
                    {
                        return obj;
                    }
                }
            }
            return null;
        }

        internal static GameObject[] FindAllWithTag(string tag)
        {
            List<GameObject> list;
            // An unknown tag gives an empty array here; Unity throws when the tag is not defined.
            if (!s_Tags.TryGetValue(tag, out list))
            {
                return new GameObject[0];
            }
            return list.FindAll(obj => obj.m_Active).ToArray();
        }

        internal static void Destroy(GameObject obj)
        {
            if (obj != null && obj.m_InScene && !s_Destroy.Contains(obj))
            {
                s_Destroy.Add(obj);
            }
        }

        // Adds what RequireComponent names first; wakes the component when made at run time
        internal static Component Add(GameObject obj, Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes<RequireComponent>(true))
            {
                if (!obj.m_Components.Exists(component => need.m_Type.IsInstanceOfType(component)))
                {
                    Add(obj, need.m_Type);
                }
            }
            Component made = (Component)Activator.CreateInstance(type);
            Attach(obj, made);
            if (obj.m_InScene && obj.m_Active && !s_Building)
            {
                Awaken(made);
            }
            return made;
        }

        // Clones the object (tag, active state, scale and every component) into the scene at the
        // position and wakes it; serialized fields are copied deeply, engine objects stay references
        internal static GameObject Instantiate(GameObject original, Vector3 position)
        {
            GameObject clone = new GameObject(original.name + "(Clone)", false);
            clone.m_Tag = original.m_Tag;
            clone.m_Active = original.m_Active;
            clone.m_Transform.localScale = original.m_Transform.localScale;
            clone.m_Transform.position = position;
            foreach (Component component in original.m_Components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(component.GetType());
                foreach (FieldInfo field in Fields(component.GetType()))
                {
                    field.SetValue(copy, Copy(field.GetValue(component)));
                }
                if (copy is Renderer renderer && renderer.m_Material != null)
                {
                    renderer.m_Material = renderer.m_Material.Copy();
                }
                Attach(clone, copy);
            }
            Enter(clone);
            Wake(clone);
            return clone;
        }

        // Awake for an active scene object's components that have not had it
        internal static void Wake(GameObject obj)
        {
            if (!obj.m_InScene || !obj.m_Active || s_Building)
            {
                return;
            }
            for (int i = 0; i < obj.m_Components.Count; i++)
            {
                Awaken(obj.m_Components[i]);
            }
        }

        internal static void SendMessage(GameObject obj, string methodName)
        {
            foreach (Component component in obj.m_Components.ToArray())
            {
                MethodInfo method = Method(component.GetType(), methodName);
                if (method != null)
                {
                    method.Invoke(component, null);
                }
            }
        }

        static void Awaken(Component component)
        {
            if (!component.m_Awoken)
            {
                component.m_Awoken = true;
                Call(component, Awake);
            }
        }

        // Sends a frame message to every enabled component of the active objects; a component gets
        // its Start first (message -1 sends only the pending Starts)
        static void Send(int message)
        {
            int count = s_Objects.Count;
            for (int i = 0; i < count; i++)
            {
                GameObject obj = s_Objects[i];
                List<Component> components = obj.m_Components;
                for (int j = 0; j < components.Count; j++)
                {
                    if (!obj.m_Active || !(components[j] is MonoBehaviour behaviour) || !behaviour.enabled)
                    {
                        continue;
                    }
                    if (!behaviour.m_Started)
                    {
                        behaviour.m_Started = true;
                        Call(behaviour, Start);
                    }
                    if (message >= 0 && obj.m_Active && behaviour.enabled)
                    {
                        Call(behaviour, message);
                    }
                }
            }
        }

        static void Call(Component component, int message)
        {
            if (component.m_Messages != null && component.m_Messages[message] != null)
            {
                component.m_Messages[message]();
            }
        }

        // Joins the component to the object, binds its frame messages and gives its null serialized
        // lists, arrays, [Serializable] classes and strings an empty value
        static void Attach(GameObject obj, Component component)
        {
            component.m_GameObject = obj;
            obj.m_Components.Add(component);
            if (component is MonoBehaviour)
            {
                component.m_Messages = new Action[s_MessageNames.Length];
                for (int i = 0; i < s_MessageNames.Length; i++)
                {
                    MethodInfo method = Method(component.GetType(), s_MessageNames[i]);
                    if (method != null)
                    {
                        component.m_Messages[i] = (Action)method.CreateDelegate(typeof(Action), component);
                    }
                }
            }
            foreach (FieldInfo field in Fields(component.GetType()))
            {
                Type type = field.FieldType;
                if (field.GetValue(component) != null || field.DeclaringType.Assembly == typeof(Host).Assembly)
                {
                    continue;
                }
                if (type == typeof(string))
                {
                    field.SetValue(component, "");
                }
                else if (type.IsArray)
                {
                    field.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
                }
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) || type.IsDefined(typeof(SerializableAttribute), false) && !type.IsSubclassOf(typeof(Object)))
                {
                    field.SetValue(component, Activator.CreateInstance(type));
                }
            }
        }

        // A message found by name on the class or a base class, whatever its visibility, the most
        // derived first
        static MethodInfo Method(Type type, string name)
        {
            MethodInfo method;
            if (!s_Methods.TryGetValue((type, name), out method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                s_Methods[(type, name)] = method;
            }
            return method;
        }

        // The serialized fields: a game class's public ones, every field the stand-in declares itself
        // below Component
        static List<FieldInfo> Fields(Type type)
        {
            List<FieldInfo> fields;
            if (!s_Fields.TryGetValue(type, out fields))
            {
                fields = new List<FieldInfo>();
                for (Type t = type; t != typeof(Component) && t != typeof(object) && t != null; t = t.BaseType)
                {
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.IsPublic || t.Assembly == typeof(Host).Assembly)
                        {
                            fields.Add(field);
                        }
                    }
                }
                s_Fields[type] = fields;
            }
            return fields;
        }

        // A deep copy of a serialized value: lists, arrays and [Serializable] classes are new, engine
        // objects stay references
        static object Copy(object value)
        {
            if (value == null || value is Object || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            Type type = value.GetType();
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Copy(array.GetValue(i)), i);
                }
                return copy;
            }
            if (value is IList list)
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in list)
                {
                    copy.Add(Copy(item));
                }
                return copy;
            }
            if (!type.IsDefined(typeof(SerializableAttribute), false))
            {
                return value;
            }
            object made = Activator.CreateInstance(type);
            foreach (FieldInfo field in Fields(type))
            {
                field.SetValue(made, Copy(field.GetValue(value)));
            }
            return made;
        }

        static List<GameObject> Tagged(string tag)
        {
            List<GameObject> list;
            if (!s_Tags.TryGetValue(tag, out list))
            {
                list = new List<GameObject>();
                s_Tags[tag] = list;
            }
            return list;
        }

        static void Forget(GameObject obj)
        {
            obj.m_Destroyed = true;
            obj.m_InScene = false;
            foreach (Component component in obj.m_Components)
            {
                component.m_Destroyed = true;
            }
        }
    }
}
