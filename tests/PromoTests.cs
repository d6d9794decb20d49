/*
 * Checks the cross-promotion panel against a small HTTP server on the loopback address that serves
 * a promotion JSON and an image. StartWith finds a free port and points the PROMO_URL environment
 * variable at the server. It then starts the loading scene with the given prefs, waits a second
 * for the fetch, stops the server and points PROMO_URL at another local address. Json builds the
 * document with switches for the whole promotion, for the single ad entry and for that ad's
 * language.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PromoTests
{
    static readonly byte[] Png = { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 64, 0, 0, 0, 32 };

    /// <summary>Serves the promotion JSON and its image on this machine while the game starts.</summary>
    static void StartWith(string json, params string[] prefs)
    {
        // Binding to port 0 lets the system choose a free port, which is then released so the
        // HttpListener can take it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        HttpListener server = new HttpListener();
        server.Prefixes.Add(prefix);
        server.Start();
        Task.Run(() =>
        {
            while (server.IsListening)
            {
                HttpListenerContext context;
                // Stopping the server makes GetContext throw HttpListenerException, and that ends
                // the serving task.
                try { context = server.GetContext(); } catch (HttpListenerException) { return; }
                // Paths ending in .png get the image bytes; any other path gets the JSON with
                // IMAGE replaced by the image's full address.
                byte[] body = context.Request.Url.AbsolutePath.EndsWith(".png") ? Png : Encoding.UTF8.GetBytes(json.Replace("IMAGE", prefix + "promo.png"));
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        });
        Environment.SetEnvironmentVariable("PROMO_URL", prefix + "ads.json");
        Game.Start("loading", true, prefs);
        Game.Run("wait 1");
        server.Stop();
        Environment.SetEnvironmentVariable("PROMO_URL", "http://127.0.0.1:9/ads.json");
    }

    static string Json(bool promotion = true, bool ad = true, string lang = "en")
    {
        return "{\"enabled\":" + promotion.ToString().ToLower() + ",\"ads\":[{\"platform\":\"googleplay\",\"lang\":\"" + lang + "\",\"button\":\"Play now\",\"image\":\"IMAGE\",\"storelink\":\"market://details?id=com.other.game\",\"enabled\":" + ad.ToString().ToLower() + "}]}";
    }

    [Fact]
    public void TheFetchedPromotionShowsItsImageAndButtonThatOpensTheStore()
    {
        // With firstLoad and two starts saved, the promotion is shown, and its counter is saved
        // under _crosspromo.
        StartWith(Json(), "firstLoad=1", "starts_count=2");
        Assert.NotNull(Game.Find("crossPromoPanel"));
        Assert.Equal(64, Game.Get<Image>("crossPromoImage").sprite.texture.width);
        Assert.Equal("Play now", Game.Find("OpenUrl").transform.Find("Text").GetComponent<Text>().text);
        Assert.Equal(2, PlayerPrefs.GetInt("_crosspromo"));
        Assert.Contains("Analytics: Crosspromotion - Shown", Game.Log.ToString());
        Game.Run("click OpenUrl");
        Assert.Contains("hide", Game.Get<Animator>("crossPromoPanel").triggers);
        Assert.Contains("OpenURL: market://details?id=com.other.game", Game.Log.ToString());
    }

    [Fact]
    public void NothingShowsWhenShownThriceBehindPanelsDisabledUnmatchedOrBroken()
    {
        string[] later = { "firstLoad=1", "starts_count=2" };
        // No panel opens with a show counter of 4, on a first start with no prefs, after only one
        // start, with the promotion or its ad disabled, with a language other than en, or with
        // cut-off JSON.
        StartWith(Json(), "firstLoad=1", "starts_count=2", "_crosspromo=4");
        Assert.Null(Game.Find("crossPromoPanel"));
        StartWith(Json());
        Assert.Null(Game.Find("crossPromoPanel"));
        StartWith(Json(), "firstLoad=1", "starts_count=1");
        Assert.Null(Game.Find("crossPromoPanel"));
        foreach (string json in new[] { Json(false), Json(ad: false), Json(lang: "de"), "{\"enabled\":tr" })
        {
            StartWith(json, later);
            Assert.Null(Game.Find("crossPromoPanel"));
        }
    }
}
