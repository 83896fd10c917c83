/*
 * On any trigger entry, stores this object's position and rotation as the player's save point.
 */
using UnityEngine;

public class saveit : MonoBehaviour
{    
    void OnTriggerEnter()
    {
        Player.self.savePoint.position = this.transform.position;
        Player.self.savePoint.rotation = this.transform.rotation;
    }
}
