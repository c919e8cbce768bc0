// Stands in for the Unity engine: Instantiate's copy of objects and GameObject trees, by their serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		internal static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
		{
			if (ReferenceEquals(original, null) || original.m_Destroyed)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null)
			{
				Dictionary<object, object> m = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
				Object copy = (Object)NewInstance(original.GetType());
				copy.NewInstanceID();
				CopyFields(original, copy, m, 0);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneStructure(srcGo, map, pairs);
			foreach (KeyValuePair<Component, Component> p in pairs)
				CopyFields(p.Key, p.Value, map, 0);
			root.name = srcGo.name + "(Clone)";
			Transform rt = root.transform;
			if (parent != null)
			{
				PlayerLoop.SetPrefab(root, true);
				rt.SetParent(parent, false);
				PlayerLoop.SetPrefab(root, parent.m_GameObject.m_IsPrefab);
				if (position.HasValue)
				{
					rt.position = position.Value;
					rt.rotation = rotation.Value;
				}
				else if (worldStays)
				{
					rt.position = srcGo.transform.position;
					rt.rotation = srcGo.transform.rotation;
				}
			}
			else if (position.HasValue)
			{
				rt.localPosition = position.Value;
				rt.localRotation = rotation.Value;
			}
			foreach (KeyValuePair<Component, Component> p in pairs)
				if (p.Value is MonoBehaviour mb)
					PlayerLoop.Register(mb);
			if (root.activeInHierarchy)
				PlayerLoop.ActivationChanged(root, true);
			return (Object)map[original];
		}

		static GameObject CloneStructure(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(true);
			map[src] = go;
			go.name = src.name;
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.layer = src.layer;
			go.tag = src.tag;
			Transform st = src.transform;
			Transform t = st is RectTransform ? new RectTransform() : new Transform();
			t.m_GameObject = go;
			t.CopyFrom(st);
			go.m_Components.Add(t);
			map[st] = t;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed)
					continue;
				Component copy = (Component)NewInstance(c.GetType());
				copy.m_GameObject = go;
				go.m_Components.Add(copy);
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in st.m_Children)
			{
				GameObject cc = CloneStructure(child.m_GameObject, map, pairs);
				cc.transform.m_Parent = t;
				t.m_Children.Add(cc.transform);
			}
			return go;
		}

		static object NewInstance(Type type)
		{
			try
			{
				return Activator.CreateInstance(type, true);
			}
			catch (MissingMethodException)
			{
				return RuntimeHelpers.GetUninitializedObject(type);
			}
		}

		static bool IsStub(Type t) { return t.Assembly == typeof(Object).Assembly; }

		internal static FieldInfo[] SerializedFields(Type type)
		{
			FieldInfo[] fields;
			if (s_Fields.TryGetValue(type, out fields))
				return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsLiteral)
						continue;
					// Every field declared by a type in the stub assembly is copied whatever its
					// visibility, readonly state or type, as long as it is not constant or
					// [NonSerialized]. Only types outside the stub assembly are held to Unity's
					// field rules: public or [SerializeField], not readonly, and of a serializable
					// type.
					if (!IsStub(t))
					{
						if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
							continue;
						if (!Serializable(f.FieldType))
							continue;
					}
					list.Add(f);
				}
			fields = list.ToArray();
			s_Fields[type] = fields;
			return fields;
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray)
				return t.GetArrayRank() == 1 && SerializableElement(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return SerializableElement(t.GetGenericArguments()[0]);
			return SerializableElement(t);
		}

		static bool SerializableElement(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
				return false;
			if (IsStub(t))
				return true;
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsGenericTypeDefinition)
				return false;
			return t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly;
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
		{
			foreach (FieldInfo f in SerializedFields(src.GetType()))
			{
				if (src is Component && (f.DeclaringType == typeof(Object)))
					continue;
				f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
			}
		}

		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null)
				return null;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string)
				return v;
			if (v is Object o)
			{
				object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			if (depth >= 10 || v is Delegate || v is Type || v is MemberInfo)
				return v;
			if (t.IsValueType)
			{
				if (t.IsPrimitive || !HasReferenceFields(t))
					return v;
				object boxed = v;
				foreach (FieldInfo f in SerializedFields(t))
					f.SetValue(boxed, CopyValue(f.GetValue(v), map, depth + 1));
				return boxed;
			}
			if (v is Array arr)
			{
				Array copy = Array.CreateInstance(t.GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++)
					copy.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v)
					list.Add(CopyValue(e, map, depth + 1));
				return list;
			}
			if (v is IDictionary dict)
			{
				IDictionary copy = (IDictionary)NewInstance(t);
				foreach (DictionaryEntry e in dict)
					copy[CopyValue(e.Key, map, depth + 1)] = CopyValue(e.Value, map, depth + 1);
				return copy;
			}
			if (v is IEnumerator || !(IsStub(t) || t.IsDefined(typeof(SerializableAttribute), false)))
				return v;
			object c;
			// A plain [Serializable] instance reached through several references gets one copy
			// that they all share. Unity instead serializes such instances inline, so each
			// reference gets its own copy.
			if (map.TryGetValue(v, out c))
				return c;
			c = NewInstance(t);
			map[v] = c;
			CopyFields(v, c, map, depth + 1);
			return c;
		}

		static bool HasReferenceFields(Type t)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.FieldType.IsValueType)
					return true;
			return false;
		}
	}
}
