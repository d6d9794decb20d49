/*
 * Fills a UI Dropdown with all available languages and selects the current one. Choosing an entry
 * makes its text the current language.
 */
using UnityEngine;
using I2.Loc;
using UnityEngine.UI;

namespace I2.Loc
{
    [AddComponentMenu("I2/Localization/SetLanguage Dropdown")]
    public class SetLanguageDropdown : MonoBehaviour
    {
        #region Callbacks
        void OnEnable()
        {
            Dropdown dropdown = GetComponent<Dropdown>();
            if (dropdown == null)
                return;

            var currLanguage = LocalizationManager.CurrentLanguage;
            // Sources are loaded first if none are present, so the language list is not built from
            // an empty set.
            if (LocalizationManager.Sources.Count == 0)
                LocalizationManager.UpdateSources();
            var Options = LocalizationManager.GetAllLanguages (true);

            dropdown.ClearOptions ();
            dropdown.AddOptions (Options);
            // If the current language is not in the list, IndexOf yields -1.
            dropdown.value = Options.IndexOf (currLanguage);
            // Removing before adding keeps exactly one listener when the object is enabled
            // repeatedly.
            dropdown.onValueChanged.RemoveListener (OnValueChanged);
            dropdown.onValueChanged.AddListener (OnValueChanged);
        }

        void OnValueChanged (int index)
        {
            Dropdown dropdown = GetComponent<Dropdown> ();
            // A negative index falls back to the first entry, which becomes the chosen language.
            if (index < 0) {
                index = 0;
                dropdown.value = index;
            }
            LocalizationManager.CurrentLanguage = dropdown.options [index].text;
        }
        #endregion
    }
}
