/*
 * Sends an Active message to the linked trap object whenever something enters this trigger.
 */
using UnityEngine;

public class TrapActiver : MonoBehaviour {

    public GameObject trapObject;

	void OnTriggerEnter () {
        trapObject.SendMessage("Active");
	}
}
