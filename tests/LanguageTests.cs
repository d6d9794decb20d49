/*
 * Checks the I2 localization wiring: the language dropdown and the per-language buttons, the
 * language kept across a restart, right-to-left switching, term parameters and culture changes.
 * The first test works through the settings panel. The second test builds its own label and edits
 * the first source's term table directly. It then puts back the language and the CultureInfo it
 * changed, so later tests are not affected.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests
{
    [Fact]
    public void TheDropdownAndTheButtonsChangeTheLanguageAndTheTextsFollow()
    {
        Game.Later();
        Game.Run("click settingsShow", "click OpenPanel", "frames 1");
        // The options appear in the order English, Spanish, Arabic; that index order is why
        // selecting 1 picks Español.
        Assert.Equal(new[] { "English", "Español", "العربية" }, Game.Get<Dropdown>("languageDropdown").options.Select(o => o.text));
        Game.Run("select languageDropdown 1");
        Assert.Equal("Español", LocalizationManager.CurrentLanguage);
        Assert.Equal("Idioma", Game.Text("languageTitle"));
        // Clearing the manager's cached current language and reloading PlayerPrefs makes the
        // restart read the language back from what was saved, rather than from memory.
        typeof(LocalizationManager).GetField("mCurrentLanguage", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        PlayerPrefs.Reload();
        Game.Start("loading", false);
        Game.Run("click settingsShow", "click OpenPanel", "frames 1");
        Assert.Equal("Idioma", Game.Text("languageTitle"));
        Assert.Equal(new[] { "Bajo", "Medio", "Alto" }, Game.Get<Dropdown>("qualityDropdown").options.Select(o => o.text));
        Game.Run("click ApplyLanguageالعربية");
        Assert.Equal("اللغة", Game.Text("languageTitle"));
        Assert.True(LocalizationManager.IsRight2Left);
        // A button set to an unknown language name leaves the current language at Arabic.
        Game.Get<SetLanguage>("ApplyLanguageEnglish")._Language = "Klingon";
        Game.Run("click ApplyLanguageEnglish");
        Assert.Equal("العربية", LocalizationManager.CurrentLanguage);
        Game.Run("click ClosePanel");
        Assert.Null(Game.Find("languagePanel"));
        // Resetting to English here restores the left-to-right state for any test that follows.
        LocalizationManager.CurrentLanguage = "English";
        Assert.False(LocalizationManager.IsRight2Left);
    }

    [Fact]
    public void StringsParametersAndCultureFollowTheLanguage()
    {
        Game.Later();
        CultureInfo culture = CultureInfo.CurrentCulture;
        LocalizationManager.UpdateSources();
        // The translations follow the same language order as the dropdown, and the third entry is
        // empty.
        LocalizationManager.Sources[0].mTerms["Greeting"] = new[] { "Hello {[NAME]} of {[PLACE]}", "Hola {[NAME]} de {[PLACE]}", "" };
        GameObject label = new GameObject("greeting", typeof(Text));
        label.AddComponent<Localize>().Term = "Greeting";
        LocalizationParamsManager local = label.AddComponent<LocalizationParamsManager>();
        local.SetParameterValue("NAME", "Rex");
        // Setting NAME twice replaces its value instead of adding a second entry, so one parameter
        // holds Trike.
        local.SetParameterValue("NAME", "Trike");
        Assert.Single(local._Params);
        // PLACE has no value anywhere, so its placeholder stays in the text as written.
        Assert.Equal("Hello Trike of {[PLACE]}", label.GetComponent<Text>().text);
        RegisterGlobalParameters global = new GameObject("global").AddComponent<RegisterGlobalParameters>();
        // Turning the object off and on again registers it only once, as the single ParamManagers
        // entry shows.
        global.gameObject.SetActive(false);
        global.gameObject.SetActive(true);
        Assert.Single(LocalizationManager.ParamManagers);
        Assert.Null(global.GetParameterValue("PLACE"));
        new GameObject("culture").AddComponent<AutoChangeCultureInfo>();
        // One frame lets AutoChangeCultureInfo start, and after that a language change also sets
        // CultureInfo to the language's culture, here es.
        Game.Run("frames 1");
        LocalizationManager.CurrentLanguage = "Español";
        Assert.Equal("es", CultureInfo.CurrentCulture.Name);
        Assert.Equal("Hola Trike de {[PLACE]}", label.GetComponent<Text>().text);
        LocalizedString term = "Settings";
        Assert.Equal("Ajustes", (string)term);
        Assert.Equal("Ajustes", ScriptLocalization.Get("Settings"));
        // Culture changing is switched off before English is restored, so the saved culture can be
        // put back by hand; deactivating the global object then unregisters it.
        LocalizationManager.EnableChangingCultureInfo(false);
        LocalizationManager.CurrentLanguage = "English";
        CultureInfo.CurrentCulture = culture;
        global.gameObject.SetActive(false);
        Assert.Empty(LocalizationManager.ParamManagers);
    }
}
