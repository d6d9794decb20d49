/*
 * Shows and hides the starter pack offer panel by playing its Animation clips, and starts the
 * purchase when the offer is accepted. The Animation is fetched in Start, so the panel methods
 * rely on Start having run.
 */
using UnityEngine;
using UnityEngine.UI;

public class starterPackageManager : MonoBehaviour
{
    [Header("Misc")]
    Animation panelAnim;
    public gameScript gs;
    public AppodealScript appodeals;
    public inappScript IAP;
    public int id;
    [Header("Common")]
    public Button Accept;
    public Button Cancel;
    public bool activated = false;

    // Use this for initialization
    void Start()
    {
        panelAnim = gameObject.GetComponent<Animation>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    //EnablePanel
    public void EnablePanel()
    {
        panelAnim.Play("screenShow");
        // Showing the panel resets activated to false; nothing here sets it to true.
        activated = false;
    }

    //HidePanel
    public void HidePanel()
    {
        panelAnim.Play("screenHide");
    }

    //Accept Package
    public void AcceptPackage()
    {
        //BuyPackage
        IAP.BuyConsumable(id);

        //HidePanel
        HidePanel();
    }
}
