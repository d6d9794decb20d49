/*
 * Fills a UI Dropdown with the translations of a list of terms. It redoes this on every language
 * change and each time the component is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
	[AddComponentMenu("I2/Localization/Localize Dropdown")]
	public class LocalizeDropdown : MonoBehaviour
	{
		public List<string> _Terms = new List<string> ();

		public LocalizeDropdown ()
		{
		}

		public void Start ()
		{
			// Unity calls OnEnable before the first Start, so the list may already be filled when
			// this subscription is made. OnDestroy removes the handler.
			LocalizationManager.OnLocalizeEvent += OnLocalize;
			OnLocalize ();
		}

		public void OnDestroy ()
		{
			LocalizationManager.OnLocalizeEvent -= OnLocalize;
		}

		private void OnEnable ()
		{
			OnLocalize ();
		}

		public void OnLocalize ()
		{
			// Skips the update when the component is disabled or inactive, or when no language is
			// selected yet.
			if (!enabled || (gameObject == null) || !gameObject.activeInHierarchy) {
				return;
			}
			if (string.IsNullOrEmpty (LocalizationManager.CurrentLanguage)) {
				return;
			}

			UpdateLocalization ();
		}

		public void UpdateLocalization ()
		{
			Dropdown dropdown = GetComponent<Dropdown> ();
			if (dropdown == null) {
				return;
			}
			// Options are rebuilt from scratch in term order, so option i always matches
			// _Terms[i]. RefreshShownValue then updates the caption for the current selection.
			dropdown.options.Clear ();

			foreach (string Term in _Terms) {
				string translation = LocalizationManager.GetTermTranslation (Term);
				dropdown.options.Add (new Dropdown.OptionData (translation));
			}

			dropdown.RefreshShownValue ();
		}
	}
}
