/*
 * Opens a fixed web address in the system browser when its handler is invoked.
 */
using UnityEngine;

public class OptionsPanel : MonoBehaviour
{
   
    void OpenHomeWeb()
    {
        
        Application.OpenURL("http://home.example");
    }
}
