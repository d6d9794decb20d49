// Stand-in for the UniRate plugin (asks for a store rating): opens the app's store page.
using UnityEngine;

public class UniRate : MonoBehaviour
{
    public string marketUrl;

    public void OpenRatePage()
    {
        Application.OpenURL(marketUrl);
    }
}
