using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the scene's free trap objects, inactive, each tagged by its kind. The static self is set in
/// Awake.
/// </summary>
public class ObjectPool : MonoBehaviour {
    public static ObjectPool self;

    public List<GameObject> objects = new List<GameObject>();

    void Awake() {
        self = this;
    }

    /// <summary>
    /// Hands out a free object of the tag, still inactive: the placer moves it, then activates it.
    /// </summary>
    public GameObject getObject(string tag) {
        GameObject obj = objects.Find(o => o.tag == tag);
        objects.Remove(obj);
        return obj;
    }

    /// <summary>
    /// Deactivates the object, so triggers reset themselves in OnDisable, and keeps it for the next
    /// getObject.
    /// </summary>
    public void addObject(GameObject obj) {
        obj.SetActiveRecursively(false);
        objects.Add(obj);
    }
}
