using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Analytics;

[Serializable]
public class Ad
{
    public string platform;
    public string lang;
    public string button;
    public string image;
    public string storelink;
    public bool enabled;

    public Ad() { }

    public Ad(string platf, string lng, string btn, string img, string storelnk, bool enbl)
    {
        platform = platf;
        lang = lng;
        button = btn;
        image = img;
        storelink = storelnk;
        enabled = enbl;
    }
}
[Serializable]
public class Promotion
{
    public bool enabled;
    public Ad[] ads;

    public Promotion() { }

    public Promotion(bool enbl, Ad[] adsarr)
    {
        ads = adsarr;
        enabled = enbl;
    }
}
public class CrossPromotion : MonoBehaviour
{
    Promotion mainPromotion;
    Texture panelBg;

    string buttonText;
    string storeUrl;

    public Image panelBgImage;
    public Text playButtonText;

    int currentCount;

    public GameObject tutPanel;
    public GameObject ratePanel;

    public string promoUrl = "https://promo.example/crosspromotion/ads.json";

    IEnumerator DownloadJson(string mainurl)
    {
        string rawJson = string.Empty;
        WWW dl = new WWW(mainurl);
        yield return dl;
        rawJson = dl.text;
        mainPromotion = ProcessJson(rawJson);
        if (mainPromotion != null)
        {
            if (mainPromotion.enabled)
            {
                DownloadAssets();
            }
        }
    }

    void DownloadAssets()
    {
        string defaultLang = "en";
        string platform = "googleplay";
#if PLATFORM_IOS
        platform= "appstore";
#elif PLATFORM_ANDROID
        platform = "googleplay";
#endif
        Ad curAd = Array.Find(mainPromotion.ads, w => w.lang == defaultLang && w.platform == platform);

        if (curAd == null) return;

        string btnTxt = curAd.button;
        string strurl = curAd.storelink;
        string imgurl = curAd.image;

        if (curAd.enabled)
        {
            StartCoroutine(finalizeProcess(btnTxt, strurl, imgurl));
        }
    }

    public void OpenUrl()
    {
        panelBgImage.transform.parent.gameObject.GetComponent<Animator>().SetTrigger("hide");
        Analytics.CustomEvent("Crosspromotion - Opened");
        Application.OpenURL(storeUrl);
    }

    IEnumerator finalizeProcess(string btnTxt, string strurl, string imgurl)
    {
        WWW www = new WWW(imgurl);
        yield return www;
        panelBg = www.texture;
        buttonText = btnTxt;
        storeUrl = strurl;
        Sprite sprt = Sprite.Create((Texture2D)panelBg, new Rect(0.0f, 0.0f, panelBg.width, panelBg.height), new Vector2(0.5f, 0.5f));
        panelBgImage.sprite = sprt;
        playButtonText.text = buttonText;
        panelBgImage.transform.parent.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        panelBgImage.transform.parent.gameObject.GetComponent<Animator>().enabled = true;
        currentCount++;
        PlayerPrefs.SetInt("_crosspromo", currentCount);
        Analytics.CustomEvent("Crosspromotion - Shown");
    }

    Promotion ProcessJson(string json)
    {
        Promotion ret = null;
        try
        {
            ret = JsonUtility.FromJson<Promotion>(json);
        }
        catch { }
        return ret;
    }

    public void Start()
    {
        StartCoroutine(delayedStart());
    }
    void Start2()
    {
        currentCount = PlayerPrefs.GetInt("_crosspromo", 1);

        if (currentCount < 4 && !tutPanel.activeSelf && !ratePanel.activeSelf)
        {
            StartCoroutine(DownloadJson(promoUrl));
        }
        else
        {
            Debug.Log("not showing anymore");
        }
    }

    IEnumerator delayedStart()
    {
        yield return new WaitForSeconds(0.5f);
        Start2();
    }
}
