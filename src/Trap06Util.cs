/*
 * Takes one pooled trap of the given tag and places it at a randomly chosen spawn transform.
 * Recycle returns it and clears the reference.
 */
using UnityEngine;

public class Trap06Util : MonoBehaviour {

	public Transform[] positions;

	GameObject trap;

	int len;


	// Use this for initialization
	void Awake () {
		len = positions.Length;
	}

	public void Init(string _tag)
	{
		int rnd = Random.Range(0, len);

		trap = ObjectPool.self.getObject(_tag);

		trap.transform.position = positions[rnd].position;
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
