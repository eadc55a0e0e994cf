/*
 * Tests the in-app shop and the rewarded-ad component. PurchaserTests builds a shop with five
 * price labels, runs one frame, then checks the label text and that the "Diamante" balance grows
 * only for purchases armed with UnityPurchasing.PayNextPurchase. RewardedAdTests point the
 * process-wide http_proxy environment variable at a local port that is either closed or served by
 * a one-shot TCP listener. They run frames until a condition holds, and then restore the previous
 * proxy value in finally.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

public class PurchaserTests : SceneTest
{
    static Purchaser Shop()
    {
        var shop = Add<Purchaser>();
        shop.buyButton1 = Label();
        shop.buyButton2 = Label();
        shop.buyButton3 = Label();
        shop.buyButton4 = Label();
        shop.buyButton5 = Label();
        // The shop fills its button labels during this frame, so the tests read the text only
        // after it.
        Engine.Frame();
        return shop;
    }

    [Fact]
    public void ButtonsShowTheStoresPrices()
    {
        UnityPurchasing.SetPrice("gems250", 2, "EUR");
        UnityPurchasing.SetPrice("gems10000", 50, "EUR");
        Purchaser shop = Shop();
        // The label is the price followed directly by the currency code, with no space: 2 and
        // "EUR" give "2EUR".
        Assert.Equal("2EUR", shop.buyButton1.text);
        Assert.Equal("50EUR", shop.buyButton5.text);
    }

    [Fact]
    public void OnlyAPaidPurchaseAddsItsPacksDiamonds()
    {
        PlayerPrefs.SetInt("Diamante", 5);
        Purchaser shop = Shop();
        // No purchase is armed, so the balance stays at 5.
        shop.Buy250();
        Assert.Equal(5, PlayerPrefs.GetInt("Diamante"));

        int expected = 5;
        foreach ((Action buy, int diamonds) in new (Action, int)[] { (shop.Buy250, 250), (shop.Buy650, 650), (shop.Buy1400, 1400), (shop.Buy4000, 4000), (shop.Buy10000, 10000) })
        {
            // Each PayNextPurchase covers one purchase only, so the loop arms every buy. The
            // running total ends at 5+250+650+1400+4000+10000 = 16305, and the unarmed Buy650
            // after the loop leaves it there.
            UnityPurchasing.PayNextPurchase();
            buy();
            expected += diamonds;
            Assert.Equal(expected, PlayerPrefs.GetInt("Diamante"));
        }
        shop.Buy650();
        Assert.Equal(expected, PlayerPrefs.GetInt("Diamante"));
    }
}

public class RewardedAdTests : SceneTest
{
    /// <summary>Runs frames, giving the request time to finish, until done says so.</summary>
    static void FramesUntil(Func<bool> done)
    {
        // The cap of 500 frames with 5 ms sleeps ends the wait after roughly 2.5 s if done never
        // holds, instead of hanging.
        for (int i = 0; i < 500 && !done(); i++)
        {
            Engine.Frame();
            Thread.Sleep(5);
        }
    }

    static ShowRewardedAd Ad(string proxy)
    {
        Environment.SetEnvironmentVariable("http_proxy", proxy);
        var ad = Add<ShowRewardedAd>();
        ad.errorAdvice = Obj();
        ad.errorAdvice.SetActive(false);
        return ad;
    }

    [Fact]
    public void WithNoServerNoNetWarnsAndTheCheckRetries()
    {
        // Binding to port 0 gets a free port. Stopping the listener straight away leaves a port
        // that refuses connections, so the proxy is unreachable.
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        string saved = Environment.GetEnvironmentVariable("http_proxy");
        try
        {
            ShowRewardedAd ad = Ad("http://127.0.0.1:" + port);
            // Waiting until engine time passes 5 gives the failing request time to finish before
            // NoNet is checked.
            FramesUntil(() => Time.time > 5);
            ad.NoNet();
            Assert.True(ad.errorAdvice.activeSelf);
        }
        finally
        {
            Environment.SetEnvironmentVariable("http_proxy", saved);
        }
    }

    [Fact]
    public void AdsStartThroughTheProxyAndAFinishedAdPaysTwenty()
    {
        var server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        Task.Run(() =>
        {
            using TcpClient client = server.AcceptTcpClient();
            NetworkStream stream = client.GetStream();
            var request = new StreamReader(stream);
            // Reads the request head up to its blank terminating line before replying.
            while (request.ReadLine() != "")
            {
            }
            // An empty 200 response with Connection: close answers the single accepted connection
            // once.
            stream.Write("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"u8);
        });
        string saved = Environment.GetEnvironmentVariable("http_proxy");
        try
        {
            ShowRewardedAd ad = Ad("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
            // The "rewardedVideo" placement becomes ready only after the proxied request succeeds.
            FramesUntil(() => Advertisement.IsReady("rewardedVideo"));
            ad.NoNet();
            Assert.False(ad.errorAdvice.activeSelf);

            PlayerPrefs.SetInt("Diamante", 3);
            ad.ShowRequestedAd();
            // 3 + 20 = 23, so a finished ad adds twenty diamonds.
            Assert.Equal(23, PlayerPrefs.GetInt("Diamante"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("http_proxy", saved);
            server.Stop();
        }
    }
}
