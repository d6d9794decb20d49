/*
 * Opens modal views in the game UI. Each of the three alert methods switches on the menu
 * controller's shared prof panel along with its own alert view, plays the alert sound and bumps
 * profCounter. The two gift methods only switch on their view. Nothing here hides a view again.
 * The text arrays and notification title are not read by any method here.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using ArabicSupport;

public class InGameUILanguage : MonoBehaviour
{

    public MenuController _MenuController;

    [Header("ProfPanel")][Space(5)]
    public Text[] alertViewText1;
    public GameObject alertView1;
    public Text[] alertViewText2;
    public GameObject alertView2;
    public Text[] alertViewText3;
    public GameObject alertView3;
    /// <summary>
    /// Counts alert views opened through the three ShowAlertView methods; it is never reset here.
    /// </summary>
    public int profCounter;

    [Header("GiftPanel")][Space(5)]
    public Text[] giftTexts1;
    public GameObject giftView1;
    public Text[] giftTexts2;
    public GameObject giftView2;

    [Header("SpinPanel")][Space(5)]
    public Text[] spinButtonTexts;

    [Header("Notification Title")][Space(5)]
    public string notificationTitle;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowAlertView1()
    {
        _MenuController.profPanel.SetActive(true);
        alertView1.gameObject.SetActive(true);

        soundScript.playSound(soundScript.soundTypes.alert);

        profCounter++;
    }

    public void ShowAlertView2()
    {
        _MenuController.profPanel.SetActive(true);
        alertView2.gameObject.SetActive(true);

        soundScript.playSound(soundScript.soundTypes.alert);

        profCounter++;
    }

    public void ShowAlertView3()
    {
        _MenuController.profPanel.SetActive(true);
        alertView3.gameObject.SetActive(true);

        soundScript.playSound(soundScript.soundTypes.alert);

        profCounter++;
    }

    public void ShowGiftBoxAlertView1()
    {
        giftView1.gameObject.SetActive(true);
    }

    public void ShowGiftBoxAlertView2()
    {
        giftView2.gameObject.SetActive(true);
    }
}
