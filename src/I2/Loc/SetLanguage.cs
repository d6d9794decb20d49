/*
 * Switches the current language to _Language when clicked or when ApplyLanguage is called.
 */
using UnityEngine;
using I2.Loc;

namespace I2.Loc
{
    [AddComponentMenu("I2/Localization/SetLanguage Button")]
    public class SetLanguage : MonoBehaviour
    {
        public string _Language;

        void OnClick()
        {
            ApplyLanguage();
        }

        public void ApplyLanguage()
        {
            // The language is changed only if HasLanguage finds it. Otherwise the current language
            // stays.
            if (LocalizationManager.HasLanguage(_Language, true, true, true))
                LocalizationManager.CurrentLanguage = _Language;
        }
    }
}
