/*
 * Takes one pooled trap by tag and places it at a random spawn transform. On a 50% roll it marks
 * the trap's first Trap08Trigger high and raises it 5 units. Recycle hands it back to the pool.
 */
using UnityEngine;

public class Trap08Util : MonoBehaviour {

	public Transform[] positions;
    
    GameObject trap;

	int len;
	// Use this for initialization
	void Awake () {
        
		len = positions.Length;
	}

    public void Init(string _tag)
    {
        // positions must hold at least one entry; the int Range excludes len, so rnd is always a
        // valid index.
        int rnd = Random.Range(0, len);
        
        trap = ObjectPool.self.getObject(_tag);
        
        trap.transform.position = positions[rnd].position;
        if(Random.Range(0,100) < 50)
        {
            Trap08Trigger[] triggers = trap.GetComponentsInChildren<Trap08Trigger>(true);
            Trap08Trigger trigger = triggers.Length > 0 ? triggers[0] : null;
            if(trigger != null)
            {
                trigger.SetHigh(true);
                trap.transform.position += Vector3.up * 5;
            }
        }
        trap.transform.rotation = positions[rnd].rotation;
        trap.SetActiveRecursively(true);
        
    }

    public void Recycle()
    {
        if(trap != null)
        {
            ObjectPool.self.addObject(trap);
            trap = null;
        }
    }
}
