/*
 * Turns on culture-info switching in LocalizationManager when the component starts.
 */
using UnityEngine;

namespace I2.Loc
{
    public class AutoChangeCultureInfo : MonoBehaviour 
    {
	    public void Start ()
	    {
            LocalizationManager.EnableChangingCultureInfo(true);
	    }
    }
}
