using System;
using System.IO;
using System.Text;
using StbImageWriteSharp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PromotionTests : SceneTest
{
    /// <summary>
    /// One temp folder serves the whole run, and List overwrites its files on every call.
    /// </summary>
    static readonly string folder = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// The promotion server's list, read over file://: CanshowCustomPopup, Game1Url..Game7Url ("game N",
    /// or this app's own URL for slot own), Image1Url..Image7Url (icons N pixels wide) and CanRate.
    /// </summary>
    static string List(string canShow, int own = 0)
    {
        var plist = new StringBuilder("<plist><dict>\n<key>CanshowCustomPopup</key><string>" + canShow + "</string>\n");
        for (int slot = 1; slot <= 7; slot++)
        {
            var icon = Path.Combine(folder, slot + ".png");
            // The icon for slot N is an N×1 RGBA PNG, so its texture width tells which slot is
            // shown.
            using (var file = File.Create(icon)) new ImageWriter().WritePng(new byte[slot * 4], slot, 1, ColorComponents.RedGreenBlueAlpha, file);
            // The slot named by own carries AdsIds.appId instead of "game N", which lets the tests
            // check that it is never shown.
            plist.Append($"<key>Game{slot}Url</key><string>{(slot == own ? AdsIds.appId : "game " + slot)}</string>\n<key>Image{slot}Url</key><string>{new Uri(icon).AbsoluteUri}</string>\n");
        }
        var path = Path.Combine(folder, "list.plist");
        // CanRate is always "YES", whatever the popup switch says.
        File.WriteAllText(path, plist + "<key>CanRate</key><string>YES</string>\n</dict></plist>");
        return new Uri(path).AbsoluteUri;
    }

    /// <summary>A scene that fetches the promotion list, and one that reads the rating list.</summary>
    static void Fetch(string url)
    {
        GetSplashLink.mainServerUrl = url;
        // The same URL is set as both the splash server and the rating server.
        Open("MainMenu", () => Make("splash", typeof(GetSplashLink)).AddComponent<Rating>().serverUrl = url);
        // The short run lets both requests finish before the assertions read PlayerPrefs.
        Player.Run(0.05);
    }

    static void Shows(GameObject icon, int slot, string opens)
    {
        Assert.Equal(slot, icon.GetComponent<Image>().overrideSprite.texture.width);
        icon.SendMessage("ImageClicked");
        // The click is expected to open the slot's URL, which is the last one recorded.
        Assert.Equal(opens, Player.Urls[^1]);
    }

    [Fact]
    public void PromotionListIsStored()
    {
        Fetch(List("YES"));
        Assert.Equal("YES", PlayerPrefs.GetString("CanshowCustomPopup"));
        for (int slot = 1; slot <= 7; slot++)
        {
            Assert.Equal("game " + slot, PlayerPrefs.GetString("Game" + slot + "Url"));
            Assert.EndsWith("/" + slot + ".png", PlayerPrefs.GetString("Image" + slot + "Url"));
        }
    }

    [Fact]
    public void RatingSwitchIsStored()
    {
        // The popup switch here is "NO", yet CanRate is still stored, so the two values are read
        // independently.
        Fetch(List("NO"));
        Assert.Equal("YES", PlayerPrefs.GetString("CanRate"));
    }

    [Fact]
    public void FailedRequestsChangeNothing()
    {
        PlayerPrefs.SetString("CanshowCustomPopup", "YES");
        PlayerPrefs.SetString("CanRate", "NO");
        // The list file does not exist, so both requests fail and the values set beforehand must
        // remain.
        Fetch(new Uri(Path.Combine(folder, "missing.plist")).AbsoluteUri);
        Assert.Equal("YES", PlayerPrefs.GetString("CanshowCustomPopup"));
        Assert.Equal("NO", PlayerPrefs.GetString("CanRate"));
    }

    [Fact]
    public void IncentivePopupShowsOnlyForYesAndGrantsCoinsOnce()
    {
        // The comparison is case-sensitive: "yes" leaves the popup hidden and only "YES" shows it.
        foreach (var (answer, shown) in new[] { ("yes", false), ("YES", true) })
        {
            PlayerPrefs.SetString("CanshowCustomPopup", answer);
            Open("MainMenu", () =>
            {
                var popup = Make("popup", typeof(IncentiveRate));
                popup.SetActive(false);
                Make("check", typeof(CheckRating)).GetComponent<CheckRating>().incentiveRating = popup;
            });
            Player.Frame();
            Assert.Equal(shown, GameObject.Find("popup") != null);
        }
        PlayerPrefs.SetInt("coincollected", 5);
        // This taps the popup left from the "YES" pass. It records the rating, adds 1000 coins (5
        // becomes 1005) and removes the popup.
        Tap("popup", "Clicked");
        Assert.Equal("https://itunes.apple.com/app/idYOUR_APP_ID", Player.Urls[0]);
        Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
        Assert.Equal(1005, PlayerPrefs.GetInt("coincollected"));
        Assert.Null(GameObject.Find("popup"));
    }

    [Fact]
    public void MenuIconTurnsThroughTheSlots()
    {
        // The slot counter is static for the whole run; no other test shows a menu icon.
        Fetch(List("YES", 3));
        // The first icon in a run starts at slot 1.
        Open("selection", () => Make("icon", typeof(Image), typeof(Button), typeof(MoreGamesForMenu)));
        Player.Frame();
        var icon = GameObject.Find("icon");
        Shows(icon, 1, "game 1");
        icon.SetActive(false);
        // Disabling and re-enabling the icon advances it to slot 2.
        icon.SetActive(true);
        Player.Frame();
        Shows(icon, 2, "game 2");
        // A second instance is expected at slot 7, while the first keeps slot 2.
        var other = Make("other", typeof(Image), typeof(Button), typeof(MoreGamesForMenu));
        Player.Frame();
        Shows(other, 7, "game 7");
        Shows(icon, 2, "game 2");
        UnityEngine.Object.Destroy(other);
        // After 15 s the first icon shows slot 4, which skips slot 3, the slot holding the app's
        // own URL.
        Player.Run(15);
        Shows(icon, 4, "game 4");
        // Dragging moves the icon to the pointer, and the button stays disabled between BeginDrag
        // and EndDrag.
        Input.mousePosition = new Vector3(300, 200);
        Tap("icon", "Drag");
        Assert.Equal(300, icon.transform.position.x);
        Assert.Equal(200, icon.transform.position.y);
        Tap("icon", "BeginDrag");
        Assert.False(icon.GetComponent<Button>().enabled);
        Tap("icon", "EndDrag");
        Assert.True(icon.GetComponent<Button>().enabled);
        Tap("icon", "Cross");
        Assert.False(icon.activeSelf);
    }

    [Fact]
    public void EndIconShowsItsSlotByInstanceCount()
    {
        // The static counter is reset because each instance's slot depends on how many instances
        // came before it.
        MoreGamesForEnd.number = 0;
        Fetch(List("YES", 4));
        // With own slot 4, the first instance shows slot 1 and the second shows slot 7.
        foreach (var (slot, opens) in new[] { (1, "game 1"), (7, "game 7") })
        {
            Open("lunchboxeat", () => Make("icon", typeof(Image), typeof(MoreGamesForEnd)).GetComponent<MoreGamesForEnd>().itemNumber = 1);
            Player.Run(0.05);
            Shows(GameObject.Find("icon"), slot, opens);
        }
    }

    [Theory]
    [InlineData("yes", 0)]
    [InlineData("YES", 1)]
    public void IconsHideUnlessPromotionsAreOnAndAdsKept(string canShow, int removeAds)
    {
        // Each row fails one condition: a lowercase "yes" switch, or RemoveAds set to 1.
        Fetch(List(canShow));
        PlayerPrefs.SetInt("RemoveAds", removeAds);
        Open("selection", () =>
        {
            Make("menu", typeof(Image), typeof(Button), typeof(MoreGamesForMenu));
            Make("end", typeof(Image), typeof(MoreGamesForEnd));
        });
        Player.Run(0.05);
        // The ?? means the test fails if either icon is still present.
        Assert.Null(GameObject.Find("menu") ?? GameObject.Find("end"));
    }
}
