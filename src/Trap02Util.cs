/*
 * Fills every spawn transform with a pooled trap of the given tag, copying its position and
 * rotation. Recycle hands each one back to the pool and clears its slot. Init needs Awake to have
 * sized the slots first.
 */
using UnityEngine;

public class Trap02Util : MonoBehaviour {
    public Transform[] positions;

    GameObject[] traps;

    int len;

    void Awake()
    {
        len = positions.Length;
        traps = new GameObject[positions.Length];
    }

    public void Init(string _tag)
    {

        for (int i = 0; i < len; i++)
        {
            traps[i] = ObjectPool.self.getObject(_tag);
            traps[i].transform.position = positions[i].position;
            traps[i].transform.rotation = positions[i].rotation;
            traps[i].SetActiveRecursively(true);
        }
        
    }

    public void Recycle()
    {
        for (int i = 0; i < len; i++)
        {
            if (traps[i] != null)
            {
                ObjectPool.self.addObject(traps[i]);
                traps[i] = null;
            }
        }
    }
}
