// Stand-in for the object pool plug-in: Spawn takes a recycled copy of the prefab or makes one, and
// Recycle puts the object away inactive for the next Spawn.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPoolExtensions
{
    static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();
    static readonly Dictionary<GameObject, Stack<GameObject>> pooled = new Dictionary<GameObject, Stack<GameObject>>();

    public static GameObject Spawn(this GameObject prefab, Vector3 position) { return prefab.Spawn(null, position); }
    public static GameObject Spawn(this GameObject prefab, Transform parent, Vector3 position)
    {
        Stack<GameObject> stack;
        GameObject obj = null;
        if (pooled.TryGetValue(prefab, out stack))
            while (stack.Count > 0 && obj == null) obj = stack.Pop();
        if (obj == null)
        {
            obj = Object.Instantiate(prefab, position, prefab.transform.localRotation);
            prefabOf[obj] = prefab;
        }
        obj.transform.SetParent(parent, false);
        obj.transform.position = position;
        obj.SetActive(true);
        return obj;
    }
    public static void Recycle(this GameObject obj)
    {
        GameObject prefab;
        if (!prefabOf.TryGetValue(obj, out prefab)) { Object.Destroy(obj); return; }
        obj.SetActive(false);
        Stack<GameObject> stack;
        if (!pooled.TryGetValue(prefab, out stack)) pooled[prefab] = stack = new Stack<GameObject>();
        if (!stack.Contains(obj)) stack.Push(obj);
    }
    public static void Clear() { prefabOf.Clear(); pooled.Clear(); }
}
