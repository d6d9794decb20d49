/*
 * Adds this component to LocalizationManager.ParamManagers while it is enabled, and removes it
 * when disabled. GetParameterValue is virtual; this version returns null for every name.
 */
using UnityEngine;

namespace I2.Loc
{
    public class RegisterGlobalParameters : MonoBehaviour, ILocalizationParamsManager
    {
        public virtual void OnEnable()
        {
            // The Contains check stops double registration. A full LocalizeAll(true) follows only
            // when the manager is newly added.
            if (!LocalizationManager.ParamManagers.Contains(this))
            {
                LocalizationManager.ParamManagers.Add(this);
                LocalizationManager.LocalizeAll(true);
            }
        }

        public virtual void OnDisable()
        {
            LocalizationManager.ParamManagers.Remove(this);
        }

        public virtual string GetParameterValue(string ParamName)
        {
            return null;
        }
    }
}
