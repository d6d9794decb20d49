/*
 * Wraps a term so it converts to its current translation wherever a string is expected.
 */
using UnityEngine;
using System;

namespace I2.Loc
{
	[Serializable]
	public struct LocalizedString
	{
		public string mTerm;
		public bool mRTL_IgnoreArabicFix;
		public int mRTL_MaxLineLength;
		public bool mRTL_ConvertNumbers;

		public static implicit operator string(LocalizedString s) { return s.ToString(); }
		public static implicit operator LocalizedString(string term) { return new LocalizedString() { mTerm = term }; }

		public override string ToString ()
		{
			// Each conversion looks the term up again, so the result follows the current language.
			// The RTL fix is applied unless ignored, and the last argument is the negation of
			// mRTL_ConvertNumbers.
			string translation = LocalizationManager.GetTermTranslation (mTerm, !mRTL_IgnoreArabicFix, mRTL_MaxLineLength, !mRTL_ConvertNumbers);

			LocalizationManager.ApplyLocalizationParams (ref translation, null);
			return translation;
		}
	}
}
