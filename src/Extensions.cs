/*
 * Static extension helpers used across the game: array-to-string formatting, hierarchy and layer
 * operations on Transforms and GameObjects, interface lookups on components, matrix decomposition,
 * animation and particle shortcuts, UI widget fading through HOTween, dictionary lookups that fall
 * back to defaults, and uniform or weighted random picks. The methods keep no state of their own.
 * A few build on one another: the Array formatter hands off to the string[] one, Play registers
 * its clip through the AddClip extension, and the dictionary random pick reuses the list version.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Holoville.HOTween;

public static class Extensions {
	public static string ToNiceString(this string[] stringArray)
    {
	    return "[" + string.Join(",", stringArray) + "]";
    }

    /// <summary>
    /// Each element becomes its ToString() or the literal "null", and the string[] overload then
    /// brackets and joins them, so {1, null, "a"} gives "[1,null,a]".
    /// </summary>
    public static string ToNiceString(this Array objectArray)
    {
        String[] stringArr = new String[objectArray.Length];
        for (int i = 0; i < objectArray.Length; i++)
        {
            object currentObject = objectArray.GetValue(i);
            stringArr[i] = currentObject == null ? "null" : currentObject.ToString();
        }
        return stringArr.ToNiceString();
    }
	
	/// <summary>
	/// Recurses up through each parent and joins the names with '/', so Hand under Arm under Root
	/// yields "Root/Arm/Hand".
	/// </summary>
	public static string PathName(this GameObject go) {
		Transform thisTransform = go.transform;
		if(thisTransform.parent != null)
			return thisTransform.parent.gameObject.PathName() +"/"+ go.name;
		else
			return go.name;
	}
	
	public static void SetLayerOnAllRecursive(this GameObject obj, int layer) {
	    obj.layer = layer;
	foreach (Transform t in obj.transform)
		SetLayerOnAllRecursive(t.gameObject, layer);
	}
	
	/// <summary>
	/// The local position, scale and rotation are captured before reparenting and restored
	/// afterwards, because assigning parent keeps the world pose and would otherwise change the
	/// local values under the new parent; a layer of -1 leaves the child's layer unchanged.
	/// </summary>
	public static void MakeChild(this Transform transform, Transform child, int layer = -1) {
		
		Vector3 localPosition = child.localPosition;
		Vector3 localScale = child.localScale;
		Quaternion localRotation = child.localRotation;
		
		if(layer != -1)
			child.gameObject.layer = layer;
		
		child.transform.parent = transform;
		child.localScale = localScale;
		child.localPosition = localPosition;
		child.localRotation = localRotation;
	}

    public static void DestroyChildren(this Transform parent)
    {
        // Destroy only takes effect at the end of the frame, so detaching the child is what lowers
        // childCount; without it the loop would keep getting the same child and never end.
        while (parent.transform.childCount > 0)
        {
            Transform child = parent.GetChild(0);
            child.parent = null;
            UnityEngine.Object.Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Same detach-then-destroy loop as DestroyChildren, using immediate destruction.
    /// </summary>
    public static void DestroyChildrenImmediate(this Transform parent)
    {
        while (parent.transform.childCount > 0)
        {
            Transform child = parent.GetChild(0);
            child.parent = null;
            UnityEngine.Object.DestroyImmediate(child.gameObject);
        }
    }

    public static void AddLocalPosition(this Transform transform, Vector3 delta)
    {
        Vector3 updatedPosition = transform.localPosition;
        updatedPosition += delta;
        transform.localPosition = updatedPosition;
    }

    /// <summary>
    /// Turns the transform about the z axis only, so that its right axis points at target on the map plane.
    /// </summary>
    public static void LookAt2D(this Transform transform, Vector3 target)
    {
        // Atan2 gives the angle of the direction in the x-y plane, so a target straight above,
        // direction (0,1), gives a 90 degree z rotation; the z difference is ignored.
        Vector3 direction = target - transform.position;
        transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
    }
	
	public static void SetChildrenActive(this GameObject gameObject, bool active)
    {
		foreach (Transform transform in gameObject.transform)
			transform.gameObject.SetActive(active);
	}
	
	/// <summary>
	/// Reads camera.rect as normalized viewport coordinates (0 to 1) and reports false when the
	/// viewport lies fully off one side or is 0.01 or less in width or height; for example x = -0.5
	/// with width 0.5 ends at 0 and fails the first check.
	/// </summary>
	public static bool OnScreen(this Camera camera) {
		
		if(camera.rect.x + camera.rect.width <= 0)
			return false;
		
		if(camera.rect.y + camera.rect.height <= 0)
			return false;
		
		if(camera.rect.x >= 1)
			return false;
		
		if(camera.rect.y >= 1)
			return false;
		
		if(camera.rect.width <= 0.01)
			return false;
		
		if(camera.rect.height <= 0.01)
			return false;
		
		return true;
	}
	
	public static string UppercaseFirst(this string s)
	{
		// Check for empty string.
		if (string.IsNullOrEmpty(s))
		{
		  return s;
		}
		
		// Only the first character is upper-cased; the rest of the string is copied unchanged.
		char[] cArray = s.ToCharArray();
		cArray[0] = Char.ToUpper(cArray[0]);
		return new string(cArray);
	}
	 	
	/**
	 * Helper function for searching components that implement an interface that inherits from Unity Component
	 * GetComponent only searches concrete Component types
	 */
	public static List<T> GetInterfacesInGameObject<T> (this GameObject obj) where T : class
	{
		// Passing the interface type to GetComponents finds components of any concrete class
		// implementing it; when nothing matches, the result is null rather than an empty list, so
		// callers must check for null.
		Component[] comps = (Component[])obj.GetComponents(typeof(T));
			
		if (comps == null || comps.Length == 0)
		{
			return null;
		}
		
		List<T> list = new List<T>();
		for (int i = 0, lengthi = comps.Length; i < lengthi; i++) 
		{
			// The as-cast keeps only components that really convert to T.
			if (comps[i] as T != null)
			{
				list.Add(comps[i] as T);
			}
		}
		
		return list;
    }
	
	public static T GetInterfaceInGameObject<T>(this GameObject obj) where T : class
    {
        // Returns null when no component on this object matches T.
        Component comp = (Component) obj.GetComponent(typeof (T));
        if (comp == null)
        {
			return null;
        }
		
		return comp as T;
    }
	
	/**
	 * Helper function for searching components that implement an interface that inherits from Unity Component
	 * GetComponent only searches concrete Component types
	 */
	public static T GetInterfaceInChildren<T>(this GameObject obj) where T : class
    {
        // Same as GetInterfaceInGameObject, but the search also covers child objects.
        Component comp = (Component)obj.GetComponentInChildren(typeof(T));
        if (comp == null)
        {
			return null;
        }
		
		return comp as T;
    }
	
	
	/**
	 * Helper function to GetInterfaceInChildren for plural.
	 * Helper function for searching components that implement an interface that inherits from Unity Component
	 * GetComponentsInChildren only searches concrete Component types
	 */
	public static List<T> GetInterfacesInChildren<T>(this GameObject obj) where T : class
    {
		// Same null-on-empty rule as GetInterfacesInGameObject, with the search extended to
		// children.
		Component[] comps = (Component[])obj.GetComponentsInChildren(typeof(T));
		if (comps == null || comps.Length == 0)
		{
			return null;
		}
		
		List<T> list = new List<T>();
		for (int i = 0, lengthi = comps.Length; i < lengthi; i++) 
		{
			if (comps[i] as T != null)
			{
				list.Add(comps[i] as T);
			}
		}
		
		return list;
    }
	
	public static Vector3 Position(this Matrix4x4 src) {
    	// In a TRS matrix the fourth column holds the translation.
    	return src.GetColumn(3);
	}
	
	public static Quaternion Rotation(this Matrix4x4 src) {
	    // The third and second columns are the forward and up axes, so LookRotation rebuilds the
	    // rotation from them and discards scale.
	    return Quaternion.LookRotation(src.GetColumn(2), src.GetColumn(1));
	}
	
	/*
	 * Animation helpers as in MAD
	 * http://forum.unity3d.com/threads/54052-Simple-animation-snippets-(Animator-and-Created-in-MAD)
	 */	
	public static void AddClip(this Animation animComponent, AnimationClip clip) {
		// The Animation indexer gives null when no state has that name, so each clip is added once
		// and keyed by its own name.
		if (animComponent[clip.name] == null)
			animComponent.AddClip(clip, clip.name);
	}
	
	/// <summary>
	/// Registers the clip first, so it can be played by name even if it was never added to the
	/// component.
	/// </summary>
	public static void Play(this Animation animComponent, AnimationClip clip, PlayMode mode = PlayMode.StopSameLayer) {
		animComponent.AddClip(clip);
		animComponent.Play(clip.name, mode);	
	}
	
	public static void SetEmission(this ParticleSystem particles, bool state) {
		// Sets emission on every ParticleSystem found in the hierarchy, nested systems included.
		foreach (ParticleSystem system in particles.GetComponentsInChildren<ParticleSystem>())
			system.enableEmission = state;
		
		particles.enableEmission = state;
	}

    public static void SetWidgetAlpha(this Transform parent, float alpha, bool animated)
    {
        if (animated)
        {
            // Every tween is inserted at time 0, so all widgets fade in parallel over 0.4 seconds;
            // Prop("alpha") tweens the widget's alpha property by its name.
            Sequence sequence = new Sequence();

            foreach (UIWidget widget in parent.GetComponentsInChildren<UIWidget>())
            {
                sequence.Insert(0, HOTween.To(widget, 0.4f, new TweenParms().Prop("alpha", alpha)));
            }

            sequence.Play();
        }
        else
        {
            foreach (UIWidget widget in parent.GetComponentsInChildren<UIWidget>())
            {
                widget.alpha = alpha;
            }
        }
    }

    public static T TryGetValue<T>(this Dictionary<string, T> dict, string key)
    {
        // A null or empty key returns default before the lookup, since Dictionary throws on a null
        // key.
        if (string.IsNullOrEmpty(key))
        {
            return default(T);
        }

        // The explicit type arguments choose the two-parameter overload; the more specific
        // single-parameter overload would otherwise be picked and would call itself.
        return dict.TryGetValue<string, T>(key);
    }

    public static U TryGetValue<T, U>(this Dictionary<T, U> dict, T key)
    {
        // A missing key returns default(U), such as 0 or null, which callers cannot tell apart
        // from a stored default value.
        if (dict.ContainsKey(key))
        {
            return dict[key];
        }

        return default(U);
    }

    public static T GetRandomElement<T>(this T[] array)
    {
        if (array == null || array.Length == 0)
        {
            return default(T);
        }

        // The integer Random.Range excludes its maximum, so the index runs from 0 to Length - 1.
        return array[UnityEngine.Random.Range(0, array.Length)];
    }

    public static T GetRandomElement<T>(this List<T> list)
    {
        if (list == null || list.Count == 0)
        {
            return default(T);
        }

        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    /// <summary>
    /// Weighted pick in one pass: each item replaces the current choice with probability weight /
    /// (running total + weight). With weights 1 and 3, the first item is always taken (Next(1) is
    /// 0), then the second replaces it when Next(4) returns 1 to 3, which happens 3 times in 4. An
    /// empty sequence gives default(T), and a negative weight makes Next throw.
    /// </summary>
    public static T Random<T>(this IEnumerable<T> enumerable, Func<T, int> weightFunc)
    {
        int totalWeight = 0;
        T selected = default(T);

        System.Random rand = new System.Random();

        foreach (T item in enumerable)
        {
            int weight = weightFunc.Invoke(item);
            int rnd = rand.Next(totalWeight + weight);
            if (rnd >= totalWeight)
            {
                selected = item;
            }

            totalWeight += weight;
        }

        return selected;
    }

    public static U GetRandomElement<T, U>(this Dictionary<T, U> dict)
    {
        if (dict == null || dict.Count == 0)
        {
            return default(U);
        }

        // Copies the keys into a new list on each call, then picks one uniformly.
        T randKey = dict.Keys.ToList().GetRandomElement();
        return dict[randKey];
    }

    public static int CeilToInt(this float n)
    {
        // A fractional part of 0.00001 or less is truncated rather than rounded up, so 2.000001
        // gives 2 and 2.5 gives 3; for negatives the remainder is never positive, and truncating
        // -2.5 to -2 already matches the ceiling.
        if (n % 1 > 0.00001f)
        {
            return Mathf.CeilToInt(n);
        }

        return (int)n;
    }
}
