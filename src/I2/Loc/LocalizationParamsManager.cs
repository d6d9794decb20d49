/*
 * Stores named parameter values on one object for the localization system. Lookups return the
 * value stored for a name. Setting a value can at once re-run the Localize component on the same
 * object, so the text picks up the new value.
 */
using UnityEngine;
using System.Collections.Generic;

namespace I2.Loc
{
    public class LocalizationParamsManager : MonoBehaviour, ILocalizationParamsManager
    {
        [System.Serializable]
        public struct ParamValue
        {
            public string Name;
            public string Value;
        }

        /// <summary>
        /// Stored in order. If a name appears more than once, both lookup and update act on the
        /// first match only.
        /// </summary>
        [SerializeField]
        public List<ParamValue> _Params = new List<ParamValue>();
        

        #region Main Functions
        /// <summary>
        /// Linear scan by exact name match. It returns null when the name is absent or the list is
        /// null.
        /// </summary>
        public string GetParameterValue(string ParamName)
        {
            if (_Params != null)
            {
                for (int i = 0, imax = _Params.Count; i < imax; ++i)
                {
                    if (_Params[i].Name == ParamName)
                        return _Params[i].Value;
                }
            }
            return null;
        }

        public void SetParameterValue(string ParamName, string ParamValue, bool localize=true)
        {
            bool found = false;
            for (int i = 0, imax = _Params.Count; i < imax; ++i)
            {
                if (_Params[i].Name == ParamName)
                {
                    // The list indexer returns a copy of the struct, so the copy is edited and
                    // written back into the list.
                    LocalizationParamsManager.ParamValue quickValue = _Params[i];
                    quickValue.Value = ParamValue;
                    _Params[i] = quickValue;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                // An unknown name is appended as a new entry.
                _Params.Add(new LocalizationParamsManager.ParamValue { Name = ParamName, Value = ParamValue });
            }

            if (localize)
                OnLocalize();
        }
        #endregion

        #region Reflection

        public void OnLocalize ()
        {
            // Re-localizes only when a Localize component sits on the same GameObject. Otherwise
            // nothing happens.
            Localize localize = GetComponent<Localize>();
            if (localize!=null)
                localize.OnLocalize(true);
        }
        #endregion
    }
}
