/*
 * Holds a settings panel reference; its Awake and Settings bodies are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseGame : MonoBehaviour
{

    public GameObject settingsPanel;
    void Awake()
    {
        
    }


    public void Settings(bool isOpen)
    {
        
    }
    
}
