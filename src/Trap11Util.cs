/*
 * Spawns one pooled trap per spawn transform, each pushed sideways along its right axis by
 * shiftLength. The direction alternates from one slot to the next.
 */
using UnityEngine;

public class Trap11Util : MonoBehaviour {
	public Transform[] positions;

	public float shiftLength;
	
	GameObject[] traps;
	
	int len;
	
	void Awake()
	{
		len = positions.Length;
		traps = new GameObject[positions.Length];
	}
	
	public void Init(string _tag)
	{
        // Range(1, 3) gives 1 or 2, so the factor is -1 or 1. For example, a roll of 2 shifts the
        // first trap by +shiftLength and the second by -shiftLength.
        float shiftDistance = (Random.Range(1, 3)*2-3)*shiftLength;

		for (int i = 0; i < len; i++)
		{
			traps[i] = ObjectPool.self.getObject(_tag);
			traps[i].transform.position = positions[i].position + positions[i].right * shiftDistance;
			traps[i].transform.rotation = positions[i].rotation;
			traps[i].SetActiveRecursively(true);
            shiftDistance = -shiftDistance;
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
