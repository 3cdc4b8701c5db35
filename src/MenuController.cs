using UnityEngine;

public class MenuController : MonoBehaviour
{
    public GameObject exitPanel;
    public GameObject SettingsPanel;
    public GameObject creditsPanel;

    //Settings panel for volume and window mode
    public void ToggleSettings()
    {
        // Flips the panel each call, so one button opens and closes it.
        SettingsPanel.SetActive(!SettingsPanel.activeSelf);
    }
}
