// Stand-in for Unity's engine (internal): the copy behind Object.Instantiate.
// A GameObject (or a component's GameObject) is copied with its whole subtree: new GameObjects
// with the same names, active flags, tags, layers and local transforms, and new components of the
// same types whose fields are copied the way Unity serializes them: public fields and
// [SerializeField] non-public fields (not [NonSerialized], not readonly) of primitive, string,
// enum and struct types, UnityEngine.Object references (remapped to the copy when they point
// inside the copied hierarchy), [Serializable] classes (copied field by field), and arrays and
// List<> of those. Other fields keep the values the new component's constructor gave them.
// The engine's own components (UnityEngine namespace) copy all their fields but [NonSerialized]
// ones. Behaviour.enabled is copied. Without a parent the copy is a scene root at the original's
// world position and rotation; with one it keeps the original's local values. A live copy then
// runs Awake/OnEnable. Other objects (materials, textures...) are copied member by member.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable SYSLIB0050

namespace UnityEngine
{
    /// <summary>
    /// Builds the clone in two passes. CopyTree first creates the whole GameObject tree with empty
    /// components and records every original-to-copy pair in the map. Only then are component
    /// fields copied, so an Object reference to any part of the copied hierarchy, even to a sibling
    /// created later, resolves to its copy.
    /// </summary>
    internal static class ObjectCopier
    {
        private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private const int MaxDepth = 10;

        public static Object Instantiate(Object original, Transform parent)
        {
            if (Object.IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject srcGo = original as GameObject;
            if ((object)srcGo == null)
            {
                Component comp = original as Component;
                if ((object)comp != null)
                {
                    srcGo = comp.m_GameObject;
                }
            }
            if ((object)srcGo == null)
            {
                // Only the members are copied, so a reference-type member such as an array or a
                // list is shared by the original and the copy, whereas Unity gives the copy its
                // own data.
                Object copy = original.CloneShallow();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<object, Object> map = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CopyTree(srcGo, map, pairs);
            root.name = srcGo.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                CopyComponent(pair.Key, pair.Value, map);
            }

            Transform src = srcGo.transform;
            Transform t = root.transform;
            root.m_IsAsset = false;
            if ((object)parent != null)
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
            }
            else
            {
                EngineLoop.AddRoot(root);
                t.m_LocalPosition = src.position;
                t.m_LocalRotation = src.rotation;
            }
            EngineLoop.RefreshActivation(root);
            return map[original];
        }

        private static GameObject CopyTree(GameObject src, Dictionary<object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = new GameObject(src.name, true);
            dst.m_IsAsset = false;
            dst.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = dst;
            Transform st = src.transform;
            Transform dt = dst.transform;
            map[st] = dt;
            dt.m_LocalPosition = st.m_LocalPosition;
            dt.m_LocalRotation = st.m_LocalRotation;
            dt.m_LocalScale = st.m_LocalScale;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                {
                    continue;
                }
                Component copy = dst.AddComponentRaw(c.GetType());
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in st.m_Children)
            {
                if (child.m_GameObject.m_Destroyed)
                {
                    continue;
                }
                GameObject cc = CopyTree(child.m_GameObject, map, pairs);
                cc.transform.m_Parent = dt;
                dt.m_Children.Add(cc.transform);
            }
            return dst;
        }

        private static bool IsEngineType(Type t)
        {
            return t.Assembly == typeof(Object).Assembly && t.Namespace == "UnityEngine";
        }

        private static void CopyComponent(Component src, Component dst, Dictionary<object, Object> map)
        {
            Behaviour sb = src as Behaviour;
            if ((object)sb != null)
            {
                ((Behaviour)dst).m_Enabled = sb.m_Enabled;
            }
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                CopyDeclaredFields(t, src, dst, map, IsEngineType(t), 0);
            }
        }

        private static void CopyDeclaredFields(Type t, object src, object dst, Dictionary<object, Object> map, bool allFields, int depth)
        {
            foreach (FieldInfo f in t.GetFields(FieldFlags))
            {
                if (f.IsNotSerialized || f.IsLiteral)
                {
                    continue;
                }
                if (!allFields)
                {
                    if (f.IsInitOnly)
                    {
                        continue;
                    }
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
                    {
                        continue;
                    }
                }
                object value = f.GetValue(src);
                object copied;
                if (TryCopyValue(f.FieldType, value, map, depth, out copied))
                {
                    f.SetValue(dst, copied);
                }
                else if (allFields)
                {
                    f.SetValue(dst, value);
                }
            }
        }

        private static bool TryCopyValue(Type type, object value, Dictionary<object, Object> map, int depth, out object result)
        {
            result = null;
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal))
            {
                result = value;
                return true;
            }
            if (type.IsValueType)
            {
                result = value;
                return true;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (value == null)
                {
                    return true;
                }
                Object mapped;
                result = map.TryGetValue(value, out mapped) ? mapped : value;
                return true;
            }
            if (depth >= MaxDepth || typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            if (type.IsArray)
            {
                Type elem = type.GetElementType();
                // A null array here, like a null List below, leaves the value the new component's
                // constructor set, whereas Unity's serializer gives the clone an empty one.
                if (value == null || type.GetArrayRank() != 1 || !IsSerializableType(elem))
                {
                    return false;
                }
                Array src = (Array)value;
                Array dst = Array.CreateInstance(elem, src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    object e;
                    TryCopyValue(elem, src.GetValue(i), map, depth + 1, out e);
                    dst.SetValue(e, i);
                }
                result = dst;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type elem = type.GetGenericArguments()[0];
                if (value == null || !IsSerializableType(elem))
                {
                    return false;
                }
                IList src = (IList)value;
                IList dst = (IList)Activator.CreateInstance(type);
                foreach (object item in src)
                {
                    object e;
                    TryCopyValue(elem, item, map, depth + 1, out e);
                    dst.Add(e);
                }
                result = dst;
                return true;
            }
            if (IsSerializableClass(type))
            {
                if (value == null)
                {
                    // A null [Serializable] class field also keeps the constructor's value,
                    // whereas Unity's serializer gives the clone a new default instance.
                    return false;
                }
                object dst = CreateInstance(type);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    CopyDeclaredFields(t, value, dst, map, false, depth + 1);
                }
                result = dst;
                return true;
            }
            return false;
        }

        private static bool IsSerializableType(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsValueType)
            {
                return true;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            return IsSerializableClass(type);
        }

        private static bool IsSerializableClass(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.IsArray && !typeof(Delegate).IsAssignableFrom(type)
                && !typeof(Object).IsAssignableFrom(type) && !type.IsGenericType
                && (type.Attributes & TypeAttributes.Serializable) != 0 && type.Assembly != typeof(object).Assembly;
        }

        private static object CreateInstance(Type type)
        {
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                return Activator.CreateInstance(type, true);
            }
            return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
        }
    }
}
