// Stand-in for the engine's prefab assets: builds the objects a prefab file (JSON, in StreamingAssets/Prefabs) describes, with their scripts and serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// A prefab file describes one object: "name", "position", "rotation" (Euler angles), "scale", "active", "layer" (a
	/// name), "tag", "components" (each {"type": "ScriptName" (with its namespace, if any), field: value, ...}) and
	/// "children" (objects). A field's value is a number, boolean, string or enum name; an array for a vector, colour, array
	/// or list; an object for a serializable class or an asset of the prefab's own (an animator's controller); for a reference
	/// to an object or component, the path of its object from the prefab's root ("" for the root itself), or null for none.
	/// References a file leaves out get blank placeholders, as in a scene. The asset "A/B/C" is the file Prefabs/A/B/C.json,
	/// or else the nearest _Default.json of its folders (Prefabs/A/B/_Default.json, then Prefabs/A/_Default.json): the look
	/// every asset of that folder shares.
	internal static class PrefabFile
	{
		const string Folder = "Prefabs";
		const string FolderDefault = "_Default";
		const BindingFlags InstanceMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static GameObject holder;

		/// Inactive root under which loaded prefabs wait: out of the scene (no Awake, not found), and their copies come out active.
		internal static GameObject Holder
		{
			get
			{
				if (holder == null)
				{
					holder = new GameObject("Prefabs");
					holder.selfActive = false;
					holder.keepOnLoad = true;
				}
				return holder;
			}
		}

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		/// The prefab file for an asset path, or null when there is none.
		internal static string FileFor(string assetPath)
		{
			string root = Path.Combine(Application.streamingAssetsPath, Folder);
			string own = Path.Combine(root, assetPath + ".json");
			if (File.Exists(own))
			{
				return own;
			}
			for (string folder = Path.GetDirectoryName(assetPath); !string.IsNullOrEmpty(folder); folder = Path.GetDirectoryName(folder))
			{
				string shared = Path.Combine(root, folder, FolderDefault + ".json");
				if (File.Exists(shared))
				{
					return shared;
				}
			}
			return null;
		}

		/// Builds the prefab of the file as an asset named after the asset path's last part.
		internal static GameObject Load(string file, string name)
		{
			using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
			{
				EngineHost.Suspend();
				try
				{
					List<KeyValuePair<Component, JsonElement>> scripts = new List<KeyValuePair<Component, JsonElement>>();
					GameObject root = Build(document.RootElement, Holder.transform, scripts);
					root.name = name;
					foreach (KeyValuePair<Component, JsonElement> pair in scripts)
					{
						foreach (JsonProperty property in pair.Value.EnumerateObject())
						{
							if (property.Name != "type")
							{
								SetMember(pair.Key, property.Name, property.Value, root, file);
							}
						}
					}
					foreach (KeyValuePair<Component, JsonElement> pair in scripts)
					{
						Serialization.Fill(pair.Key, 0);
					}
					// A reference the file leaves empty (null) loses the placeholder the filling gave it.
					foreach (KeyValuePair<Component, JsonElement> pair in scripts)
					{
						foreach (JsonProperty property in pair.Value.EnumerateObject())
						{
							if (property.Value.ValueKind == JsonValueKind.Null)
							{
								FieldInfo field = FindField(pair.Key.GetType(), property.Name);
								Object placeholder = field != null ? field.GetValue(pair.Key) as Object : null;
								GameObject placeholderObject = placeholder is Component ? ((Component)placeholder).gameObject : placeholder as GameObject;
								if (placeholderObject != null)
								{
									EngineHost.DestroyNow(placeholderObject);
								}
								if (field != null)
								{
									field.SetValue(pair.Key, null);
								}
							}
						}
					}
					return root;
				}
				finally
				{
					EngineHost.Resume();
				}
			}
		}

		static GameObject Build(JsonElement description, Transform parent, List<KeyValuePair<Component, JsonElement>> scripts)
		{
			JsonElement value;
			GameObject go = new GameObject(description.TryGetProperty("name", out value) ? value.GetString() : "GameObject");
			go.transform.SetParentRaw(parent);
			if (description.TryGetProperty("position", out value))
			{
				go.transform.localPosition = (Vector3)Convert(value, typeof(Vector3), null, null);
			}
			if (description.TryGetProperty("rotation", out value))
			{
				go.transform.localEulerAngles = (Vector3)Convert(value, typeof(Vector3), null, null);
			}
			if (description.TryGetProperty("scale", out value))
			{
				go.transform.localScale = (Vector3)Convert(value, typeof(Vector3), null, null);
			}
			if (description.TryGetProperty("active", out value))
			{
				go.selfActive = value.GetBoolean();
			}
			if (description.TryGetProperty("layer", out value))
			{
				go.layer = LayerMask.NameToLayer(value.GetString());
			}
			if (description.TryGetProperty("tag", out value))
			{
				go.tag = value.GetString();
			}
			if (description.TryGetProperty("components", out value))
			{
				// A listed component that an earlier one required is the one already added; an object may hold several of a type.
				List<Component> described = new List<Component>();
				foreach (JsonElement component in value.EnumerateArray())
				{
					string typeName = component.GetProperty("type").GetString();
					Type type = FindType(typeName);
					if (type == null)
					{
						throw new InvalidDataException("Prefab: no component type " + typeName);
					}
					Component c = Array.Find(go.GetComponents(type), own => !described.Contains(own)) ?? EngineHost.AddComponent(go, type, -1);
					described.Add(c);
					scripts.Add(new KeyValuePair<Component, JsonElement>(c, component));
				}
			}
			if (description.TryGetProperty("children", out value))
			{
				foreach (JsonElement child in value.EnumerateArray())
				{
					Build(child, go.transform, scripts);
				}
			}
			return go;
		}

		static Type FindType(string name)
		{
			Type type;
			if (types.TryGetValue(name, out type))
			{
				return type;
			}
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = assembly.GetType(name) ?? assembly.GetType("UnityEngine." + name);
				if (type != null && typeof(Component).IsAssignableFrom(type))
				{
					break;
				}
				type = null;
			}
			types[name] = type;
			return type;
		}

		static FieldInfo FindField(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo field = t.GetField(name, InstanceMembers | BindingFlags.DeclaredOnly);
				if (field != null)
				{
					return field;
				}
			}
			return null;
		}

		static void SetMember(object target, string name, JsonElement value, GameObject root, string file)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo field = t.GetField(name, InstanceMembers | BindingFlags.DeclaredOnly);
				if (field != null)
				{
					field.SetValue(target, Convert(value, field.FieldType, root, file));
					return;
				}
				PropertyInfo property = t.GetProperty(name, InstanceMembers | BindingFlags.DeclaredOnly);
				if (property != null && property.CanWrite)
				{
					property.SetValue(target, Convert(value, property.PropertyType, root, file));
					return;
				}
			}
			throw new InvalidDataException("Prefab " + file + ": " + target.GetType().Name + " has no field " + name);
		}

		static object Convert(JsonElement value, Type type, GameObject root, string file)
		{
			if (value.ValueKind == JsonValueKind.Null)
			{
				return null;
			}
			if (type == typeof(string))
			{
				return value.GetString();
			}
			if (type == typeof(bool))
			{
				return value.GetBoolean();
			}
			if (type.IsEnum)
			{
				return value.ValueKind == JsonValueKind.String ? Enum.Parse(type, value.GetString()) : Enum.ToObject(type, value.GetInt32());
			}
			if (type.IsPrimitive)
			{
				return System.Convert.ChangeType(value.GetDouble(), type, System.Globalization.CultureInfo.InvariantCulture);
			}
			if (type == typeof(LayerMask))
			{
				if (value.ValueKind == JsonValueKind.Number)
				{
					return (LayerMask)value.GetInt32();
				}
				List<string> layers = new List<string>();
				foreach (JsonElement layer in value.EnumerateArray())
				{
					layers.Add(layer.GetString());
				}
				return (LayerMask)LayerMask.GetMask(layers.ToArray());
			}
			if (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Vector4) || type == typeof(Color) || type == typeof(Quaternion))
			{
				float[] n = new float[4];
				int count = 0;
				foreach (JsonElement item in value.EnumerateArray())
				{
					n[count++] = item.GetSingle();
				}
				if (type == typeof(Vector2))
				{
					return new Vector2(n[0], n[1]);
				}
				if (type == typeof(Vector3))
				{
					return new Vector3(n[0], n[1], n[2]);
				}
				if (type == typeof(Vector4))
				{
					return new Vector4(n[0], n[1], n[2], n[3]);
				}
				if (type == typeof(Color))
				{
					return new Color(n[0], n[1], n[2], count > 3 ? n[3] : 1f);
				}
				return Quaternion.Euler(n[0], n[1], n[2]);
			}
			if (typeof(Object).IsAssignableFrom(type) && value.ValueKind == JsonValueKind.String)
			{
				string path = value.GetString();
				Transform found = path.Length == 0 ? root.transform : root.transform.Find(path);
				if (found == null)
				{
					throw new InvalidDataException("Prefab " + file + ": no object at " + path);
				}
				if (type == typeof(GameObject))
				{
					return found.gameObject;
				}
				Component component = found.gameObject.GetComponent(type);
				if (component == null)
				{
					throw new InvalidDataException("Prefab " + file + ": no " + type.Name + " at " + path);
				}
				return component;
			}
			if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				IList items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
				foreach (JsonElement item in value.EnumerateArray())
				{
					items.Add(Convert(item, element, root, file));
				}
				if (!type.IsArray)
				{
					return items;
				}
				Array array = Array.CreateInstance(element, items.Count);
				items.CopyTo(array, 0);
				return array;
			}
			object created = type.GetConstructor(InstanceMembers, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			foreach (JsonProperty property in value.EnumerateObject())
			{
				SetMember(created, property.Name, property.Value, root, file);
			}
			return created;
		}
	}
}
