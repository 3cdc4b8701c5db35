/*
 * Fills a settings menu from the current graphics state and GameManager values, and applies the
 * menu back. Awake loads quality levels, available resolutions, vsync, sensitivity and field of
 * view into the controls and selects the current ones. Update mirrors both slider values into
 * their labels every frame. UpdateSettings writes the sliders to GameManager and applies the
 * quality level, a fullscreen resolution and vsync.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SettingsController : MonoBehaviour
{
    public Dropdown d_quality;
    public Text d_quality_text;
    public Dropdown d_Resolution;
    public Text d_Resolution_text;
    public Toggle vSyncToggle;
    public Text[] sliderValueText;
    public Slider[] sliderValue;

    private void Update()
    {
        // Index 0 is sensitivity and index 1 is field of view, the same mapping Awake and
        // UpdateSettings use.
        sliderValueText[0].text = sliderValue[0].value.ToString();
        sliderValueText[1].text = sliderValue[1].value.ToString();
    }

    void Awake()
    {
        // Clearing first leaves the dropdowns holding only the options added below.
        d_quality.ClearOptions();
        d_Resolution.ClearOptions();
        sliderValue[1].value = GameManager.instance.fieldOfView;
        sliderValue[0].value = GameManager.instance.sensitivity;
        // Only a vSyncCount of 1 shows as on; UpdateSettings writes back 1 or 0.
        vSyncToggle.isOn = (QualitySettings.vSyncCount == 1 ? true : false);
        foreach (string _name in QualitySettings.names)
        {
            d_quality.AddOptions(new List<string>() { _name });
        }

        d_quality_text.text = QualitySettings.names[QualitySettings.GetQualityLevel()];

        d_quality.value = QualitySettings.GetQualityLevel();
        for (int i = 0; i < Screen.resolutions.Length; i++)
        {
            d_Resolution.AddOptions(new List<string>() { Screen.resolutions[i].ToString() });
            // The option whose height, width and refresh rate all match the current resolution is
            // selected, so dropdown indices line up with Screen.resolutions indices.
            if (Screen.resolutions[i].height == Screen.currentResolution.height)
            {
                if (Screen.resolutions[i].width == Screen.currentResolution.width)
                {
                    if (Screen.resolutions[i].refreshRate == Screen.currentResolution.refreshRate)
                    {
                        d_Resolution.value = i;
                    }
                }

            }

        }
    }

    public void UpdateSettings()
    {
        GameManager.instance.sensitivity = sliderValue[0].value;
        GameManager.instance.fieldOfView = sliderValue[1].value;

        QualitySettings.SetQualityLevel(d_quality.value);
        // The dropdown index maps straight into Screen.resolutions; the true argument requests
        // fullscreen.
        Screen.SetResolution(Screen.resolutions[d_Resolution.value].width, Screen.resolutions[d_Resolution.value].height, true);
        Debug.Log(Screen.resolutions[d_Resolution.value].width + " x " + Screen.resolutions[d_Resolution.value].height);
        QualitySettings.vSyncCount = (vSyncToggle.isOn ? 1 : 0);
    }

}
