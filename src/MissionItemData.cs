/*
 * On enable, shows the mission's completion mark only when its Completed value is exactly 1.
 */
using UnityEngine;

public class MissionItemData : MonoBehaviour
{
    public MissionItem mission;
    public UISprite completeSprite;
    void OnEnable()
    {
        if(mission.Completed==1)
        {
           
            completeSprite.gameObject.active = true;
        }
        else
        {
            completeSprite.gameObject.active = false;
        }
    }

}
