// Stand-in for the I2 Localization plugin (I2.Loc): loads Resources/I2Languages.csv (I2's CSV
// layout), keeps the current language (in PlayerPrefs, over a restart), translates terms, fills
// {[PARAM]} parameters and re-localizes the Localize texts on a change. RTL glyph shaping is a
// renderer's work and is not rebuilt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
    public interface ILocalizationParamsManager
    {
        string GetParameterValue(string Param);
    }

    public class LanguageSource
    {
        public List<string> mLanguages = new List<string>();
        public List<string> mLanguageCodes = new List<string>();
        public Dictionary<string, string[]> mTerms = new Dictionary<string, string[]>();

        /// <summary>Rows of Key,Type,Desc then one column a language, headed "Name [code]".</summary>
        public void Import_CSV(string csv)
        {
            List<string[]> rows = csv.Split('\n').Where(l => l.Trim().Length > 0).Select(Cells).ToList();
            foreach (string header in rows[0].Skip(3))
            {
                Match m = Regex.Match(header, @"^(.*?)\s*\[(.*)\]$");
                mLanguages.Add(m.Success ? m.Groups[1].Value : header);
                mLanguageCodes.Add(m.Success ? m.Groups[2].Value : "");
            }
            foreach (string[] row in rows.Skip(1)) mTerms[row[0]] = row.Skip(3).ToArray();
        }

        static string[] Cells(string line)
        {
            List<string> cells = new List<string>();
            string cell = "";
            bool quoted = false;
            for (int i = 0; i < line.TrimEnd('\r').Length; i++)
            {
                char c = line[i];
                if (c == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"') { cell += c; i++; }
                else if (c == '"') quoted = !quoted;
                else if (c == ',' && !quoted) { cells.Add(cell); cell = ""; }
                else cell += c;
            }
            cells.Add(cell);
            return cells.ToArray();
        }
    }

    public static class LocalizationManager
    {
        public delegate void OnLocalizeCallback();
        public static event OnLocalizeCallback OnLocalizeEvent;
        public static List<LanguageSource> Sources = new List<LanguageSource>();
        public static List<ILocalizationParamsManager> ParamManagers = new List<ILocalizationParamsManager>();
        static string mCurrentLanguage;
        static bool changeCulture;
        const string LanguageKey = "I2 Language";

        public static void UpdateSources()
        {
            LanguageSource source = new LanguageSource();
            source.Import_CSV(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.csv")));
            Sources.Clear();
            Sources.Add(source);
        }

        static LanguageSource Source
        {
            get
            {
                if (Sources.Count == 0) UpdateSources();
                return Sources[0];
            }
        }

        /// <summary>
        /// SkipDisabled is ignored and every CSV language is returned, while I2 leaves out
        /// languages disabled in its sources when SkipDisabled is true.
        /// </summary>
        public static List<string> GetAllLanguages(bool SkipDisabled = true) { return Source.mLanguages.ToList(); }

        public static bool HasLanguage(string Language, bool AllowDiscartingRegion = true, bool Initialize = true, bool SkipDisabled = true)
        {
            // Only an exact name match counts here, whatever the flags; I2 with
            // AllowDiscartingRegion also accepts a name that differs only in its region part.
            return Source.mLanguages.Contains(Language);
        }

        public static string CurrentLanguage
        {
            get
            {
                if (mCurrentLanguage != null) return mCurrentLanguage;
                string kept = PlayerPrefs.GetString(LanguageKey);
                // With no saved language the first CSV language is chosen, where I2 first tries
                // the device's system language.
                return mCurrentLanguage = HasLanguage(kept) ? kept : Source.mLanguages[0];
            }
            set
            {
                if (!HasLanguage(value) || value == CurrentLanguage) return;
                mCurrentLanguage = value;
                PlayerPrefs.SetString(LanguageKey, value);
                Debug.Log("Language: " + value);
                if (changeCulture) SetCulture();
                LocalizeAll(true);
            }
        }

        public static string CurrentLanguageCode { get { return Source.mLanguageCodes[Source.mLanguages.IndexOf(CurrentLanguage)]; } }

        public static bool IsRight2Left { get { return new[] { "ar", "he", "fa", "ur" }.Contains(CurrentLanguageCode); } }

        public static void EnableChangingCultureInfo(bool bEnable)
        {
            changeCulture = bEnable;
            if (bEnable) SetCulture();
        }

        static void SetCulture() { CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo(CurrentLanguageCode); }

        /// <summary>The term in the current language, or null for an unknown term.</summary>
        public static string GetTermTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true)
        {
            if (Term == null || !Source.mTerms.TryGetValue(Term, out string[] translations)) return null;
            int index = Source.mLanguages.IndexOf(CurrentLanguage);
            return index < translations.Length ? translations[index] : null;
        }

        /// <summary>Fills each {[NAME]} from the local parameters, then the first global manager that knows it.</summary>
        public static void ApplyLocalizationParams(ref string translation, ILocalizationParamsManager localParams)
        {
            if (translation == null) return;
            translation = Regex.Replace(translation, @"\{\[(.*?)\]\}", m =>
                localParams?.GetParameterValue(m.Groups[1].Value)
                ?? ParamManagers.Select(p => p.GetParameterValue(m.Groups[1].Value)).FirstOrDefault(v => v != null)
                ?? m.Value);
        }

        public static void LocalizeAll(bool Force = false)
        {
            foreach (Localize localize in Engine.behaviours.OfType<Localize>().ToList())
                if (localize.isActiveAndEnabled) localize.OnLocalize(Force);
            OnLocalizeEvent?.Invoke();
        }
    }

    [AddComponentMenu("I2/Localization/Localize")]
    public class Localize : MonoBehaviour
    {
        public string mTerm;
        public string Term { get { return mTerm; } set { mTerm = value; } }

        void OnEnable() { OnLocalize(); }

        /// <summary>Sets the Text on this object to the term, with this object's parameters, then the global ones.</summary>
        public void OnLocalize(bool Force = false)
        {
            string translation = LocalizationManager.GetTermTranslation(mTerm);
            if (translation == null) return;
            LocalizationManager.ApplyLocalizationParams(ref translation, GetComponent<LocalizationParamsManager>());
            // Only a UI Text is filled; I2's Localize also drives other targets, such as TextMesh
            // and TextMeshPro labels.
            Text text = GetComponent<Text>();
            if (text) text.text = translation;
        }
    }
}
