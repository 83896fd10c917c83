/*
 * Spawns a pooled trap at every spawn transform, copying position and rotation. Recycle returns
 * each one to the pool and empties its slot.
 */
using UnityEngine;

public class Trap07Util : MonoBehaviour {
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
