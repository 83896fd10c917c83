/*
 * Spawns one pooled trap per spawn transform, matching its position and rotation. Recycle returns
 * every non-null trap to the pool and empties its slot. Awake sizes the slot array to the number
 * of positions.
 */
using UnityEngine;

public class Trap04Util : MonoBehaviour {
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
