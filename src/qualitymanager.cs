/*
 * Applies and saves the graphics quality level and a battery saver that lowers the frame rate, and
 * highlights the matching buttons. Awake restores both from PlayerPrefs, with quality 1 and the
 * saver off by default. Each quality setter applies the level, stores it and refreshes the
 * highlights. ToggleBatterySaver flips the saver, applies it and stores it.
 */
using UnityEngine;
using UnityEngine.UI;

public class QualityManager : MonoBehaviour
{
    public Color selectedColor;

    public Image[] qtSels;
    public Image btselimg;
    public Sprite[] batterysaveSprite;

    int batterysaver = 0;
    private int qSet = 1;

    void Awake()
    {
        qSet = PlayerPrefs.GetInt("quality", 1);
        QualitySettings.SetQualityLevel(qSet);
        batterysaver = PlayerPrefs.GetInt("batterysaver", 0);
        UpdateBS();
        UpdateSels();
    }

    void UpdateSels()
    {
        qtSels[0].color = Color.white;
        qtSels[1].color = Color.white;
        qtSels[2].color = Color.white;
        // Buttons run opposite to the level: qtSels[0] belongs to level 2 (SetMin) and qtSels[2]
        // to level 0 (SetMax). Any other stored level leaves all three white.
        switch (qSet)
        {
            case 2:
                qtSels[0].color = selectedColor;
                break;
            case 1:
                qtSels[1].color = selectedColor;
                break;
            case 0:
                qtSels[2].color = selectedColor;
                break;
        }
    }

    public void SetMin()
    {
        qSet = 2;
        QualitySettings.SetQualityLevel(2);
        PlayerPrefs.SetInt("quality", 2);
        UpdateSels();
    }

    public void SetMed()
    {
        qSet = 1;
        QualitySettings.SetQualityLevel(1);
        PlayerPrefs.SetInt("quality", 1);
        UpdateSels();
    }

    public void SetMax()
    {
        qSet = 0;
        QualitySettings.SetQualityLevel(0);
        PlayerPrefs.SetInt("quality", 0);
        UpdateSels();
    }

    public void ToggleBatterySaver()
    {
        batterysaver = batterysaver == 0 ? 1 : 0;
        UpdateBS();
        PlayerPrefs.SetInt("batterysaver", batterysaver);
    }

    private void UpdateBS()
    {
        Debug.Log("BATTERYSAVER: " + batterysaver);
        // With the saver off the target is 60 fps and the first sprite shows; with it on, 30 fps
        // and the second sprite.
        Application.targetFrameRate = batterysaver == 0 ? 60 : 30;
        btselimg.sprite = batterysaver == 0 ? batterysaveSprite[0] : batterysaveSprite[1];       
    }
}
