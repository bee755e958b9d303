// One test a job of shared/JOBS.md, then the rules the jobs rest on, each driving the example's own scenes through
// its commands. The engine's state is static: tests run one at a time, each from an empty save in its own folder.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor gives every test a fresh output
/// capture and a new empty folder.
/// </summary>
public class Jobs
{
    readonly StringWriter output = new StringWriter();

    public Jobs()
    {
        // ES2 writes SaveData_.txt to the current directory, so a new temporary folder means there
        // is no save file, and every tag loads as its type's default until a test saves it.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        Console.SetOut(output);
        // Registering again puts back any scene builder that a previous test replaced in the
        // static table, as the two-coin test does.
        Scenes.Register();
    }

    static void Run(params string[] commands) { foreach (var c in commands) Host.Execute(c); }
    static void Save<T>(string tag, T value) => ES2.Save(value, "SaveData_.txt?tag=" + tag);
    static T Saved<T>(string tag) => ES2.Load<T>("SaveData_.txt?tag=" + tag);
    /// <summary>
    /// GameObject.Find returns only active objects, so an inactive object counts as not shown.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static string Sprite(string name) => GameObject.Find(name).GetComponent<Image>().sprite?.name;
    static bool Interactable(string design) => GameObject.Find(design + "/Button/btn_UnLock").GetComponent<Button>().interactable;
    /// <summary>
    /// This counts whole output lines equal to the text, allowing a carriage return before the line
    /// break, across everything printed since the test began.
    /// </summary>
    int Printed(string line) => Regex.Matches(output.ToString(), "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;

    [Fact]
    public void CoinCounterShowsTheBalanceAndCountsGainsAndLosses()
    {
        Save("CountCoin", 120);
        Run("load Game");
        Assert.Equal("120", Text("Coin_Counter/txt_Coin"));
        Run("call Coin_Counter InCoinUp 5");
        Assert.Equal(125, Saved<int>("CountCoin"));
        // At half a second, a one-second linear count from 120 to 125 stands at about 122.5; the
        // int tween's Math.Round rounds halves to even, which gives 122.
        Run("wait 0.5");
        Assert.Equal("122", Text("Coin_Counter/txt_Coin"));
        Run("wait 0.5");
        Assert.Equal("125", Text("Coin_Counter/txt_Coin"));
        Run("call Coin_Counter InCoinDown 25");
        Assert.Equal(100, Saved<int>("CountCoin"));
        Run("wait 1");
        Assert.Equal("100", Text("Coin_Counter/txt_Coin"));
    }

    [Theory]
    [InlineData(1, "101")]
    [InlineData(2, "100")]
    public void GainOfOneIsShownAtOnceAndMoreCountsUp(int gain, string shownAtOnce)
    {
        Save("CountCoin", 100);
        Run("load Game", "call Coin_Counter InCoinUp " + gain);
        Assert.Equal(shownAtOnce, Text("Coin_Counter/txt_Coin"));
        Assert.Equal(100 + gain, Saved<int>("CountCoin"));
    }

    [Fact]
    public void ButtonsSwitchScenes()
    {
        // Call finds MoveScene on a component of the named object and passes the scene name as its
        // argument; finding Pop shows that Design was built.
        Run("load Game", "call UI_design MoveScene Design");
        Assert.True(Shown("Canvas/Container/Pop"));
        Run("call btn_Back MoveScene Game");
        Assert.True(Shown("Clear_Flag"));
    }

    [Fact]
    public void ClearScreenSwitchesToGameAfterItsTimeAndNotBefore()
    {
        // The Claer scene moves to Game after five seconds, so no Game scene has loaded at 4.9 s
        // and exactly one has loaded by 5.1 s.
        Run("load Claer", "wait 4.9");
        Assert.Equal(0, Printed("scene: Game"));
        Run("wait 0.2");
        Assert.Equal(1, Printed("scene: Game"));
    }

    [Fact]
    public void ShopPanelsShowLockedAndSelectedDesigns()
    {
        Save("CountCoin", 100);
        Save("Classic", true);
        Save("NowDesign", "Classic");
        Run("load Design");
        Assert.True(Shown("Classic/StatusIcon/Design_Icon_Check_on") && Shown("Classic/Button/btn_Change"));
        Assert.False(Shown("Classic/StatusIcon/Design_Icon_Lock") || Shown("Classic/Button/btn_UnLock"));
        Assert.True(Shown("Wood/StatusIcon/Design_Icon_Lock"));
        Assert.False(Shown("Wood/StatusIcon/Design_Icon_Check_off") || Shown("Wood/Button/btn_Change"));
        // 300 is the BuyPrice that Scenes gives the Wood panel; 100 coins falls short of it, so
        // Wood's buy button is off.
        Assert.Equal("300", Text("Wood/Button/btn_UnLock/txt_BuyCoin"));
        Assert.False(Interactable("Wood"));
    }

    [Theory]
    [InlineData(100, true)]
    [InlineData(99, false)]
    public void BuyButtonNeedsBalanceOfAtLeastThePrice(int coins, bool usable)
    {
        Save("CountCoin", coins);
        Run("load Design");
        // Classic costs 100, so 100 coins is the lowest balance that enables its buy button, and
        // 99 leaves it disabled.
        Assert.Equal(usable, Interactable("Classic"));
    }

    [Fact]
    public void ChosenDesignIsSavedAndShownInGame()
    {
        Save("Wood", true);
        // "Wood" finds the panel because Find also matches an object whose path ends in /Wood.
        Run("load Design", "call Wood ButtonChange");
        Assert.Equal("Wood", Saved<string>("NowDesign"));
        // Assets loaded from Resources are named after their path, so the sprite's name shows
        // which design's file was loaded.
        Assert.Equal("UI/Wood/UI_background", Sprite("UI_background"));
    }

    [Fact]
    public void BuyingADesignUnlocksItAndSpendsTheCoins()
    {
        Save("CountCoin", 350);
        Run("load Design", "call Wood ButtonBuy");
        Assert.True(Shown("pop_Filter") && Shown("pop_UnLock"));
        // The balance is 350 before the purchase and 350 - 300 = 50 after buying Wood.
        Assert.Equal(("350", "50"), (Text("txt_Coin_Before"), Text("txt_Coin_After")));
        Run("call pop_UnLock ButtonOK");
        Assert.True(Saved<bool>("Wood"));
        Assert.True(Shown("Wood/StatusIcon/Design_Icon_Check_off") && Shown("Wood/Button/btn_Change"));
        Assert.False(Shown("Wood/StatusIcon/Design_Icon_Lock") || Shown("pop_UnLock"));
        Assert.Equal(50, Saved<int>("CountCoin"));
        // With 50 coins left, Classic's price of 100 is out of reach, so its buy button turns off.
        Assert.False(Interactable("Classic"));
        Assert.Equal(1, Saved<int>("DesignCount"));
        Assert.Equal(1, Printed("firebase event: Design UnLock=Wood GetCount=1"));
        Assert.Equal(1, Printed("unity analytics event: Design UnLock=Wood GetCount=1"));
        Run("wait 1");
        // The header text reaches the new balance only after its count has run, which takes a
        // second here.
        Assert.Equal("50", Text("Header/Coin_Counter/txt_Coin"));
    }

    [Fact]
    public void CancelClosesTheUnlockPopupAndSavesNothing()
    {
        Save("CountCoin", 350);
        Run("load Design", "call Wood ButtonBuy", "call pop_UnLock ButtonCancel");
        Assert.False(Shown("pop_UnLock"));
        Assert.False(Saved<bool>("Wood"));
        Assert.Equal(350, Saved<int>("CountCoin"));
        Assert.Equal(0, Saved<int>("DesignCount"));
    }

    [Fact]
    public void ThumbnailPopupShowsTheDesignsArtAndIsLogged()
    {
        // The third word goes to the method's one parameter, converted to the parameter's type by
        // Convert.ChangeType.
        Run("load Design", "call Pop Display_Pop_Thumbnail Wood");
        Assert.True(Shown("pop_Filter") && Shown("pop_Thumbnail"));
        Assert.Equal("UI/Wood/UI_Thumbnail_Hull", Sprite("img_Thumbnail"));
        Assert.Equal(1, Printed("firebase event: Design Thumbnail_View=Wood"));
        Assert.Equal(1, Printed("unity analytics event: Design Thumbnail_View=Wood"));
    }

    [Fact]
    public void PopupsStartClosedAndPlayTheirSounds()
    {
        Run("load Design");
        Assert.False(Shown("pop_Filter") || Shown("pop_UnLock") || Shown("pop_Thumbnail"));
        // Each sound prints the name of its AudioSource's object, here the two made in the Design
        // scene.
        Run("call Pop UnLockAudio", "call Pop PopCloceAudio");
        Assert.Equal(1, Printed("sound: xUnLockAudio"));
        Assert.Equal(1, Printed("sound: xCloceAudio"));
    }

    [Fact]
    public void ScreenVisitsAreLogged()
    {
        Run("load Design", "load Game");
        foreach (var (screen, kind) in new[] { ("Design", "Designs"), ("Game", "Games") })
        {
            Assert.Equal(1, Printed($"firebase screen: {screen} ({kind})"));
            Assert.Equal(1, Printed("unity analytics screen: " + screen));
        }
    }

    // Each image, material and font that the script's fields name, as "name=asset" (none where it has none).
    static string[] Art(Component script) => script.GetType().GetFields().Select(f => f.GetValue(script) switch
    {
        Text t => f.Name + "=" + t.font?.name,
        ParticleSystem p => f.Name + "=" + p.GetComponent<ParticleSystemRenderer>().material?.name,
        GameObject o => f.Name + "=" + o.GetComponent<Image>().sprite?.name,
        _ => null,
    }).Where(a => a != null).ToArray();

    [Fact]
    public void GameScreenTakesTheSavedDesignsArt()
    {
        Save("NowDesign", "Classic");
        Run("load Game");
        var art = Art(GameObject.Find("ChangeDesign").GetComponent<Game_ChangeDesign_Controller>());
        // Twenty fields of the game controller hold art that Art can read, and every one of them
        // should come from the Classic files.
        Assert.Equal(20, art.Length);
        foreach (var a in art)
        {
            string field = a.Split('=')[0];
            // Fonts come from the design's font file, card shadow images come from the shadows
            // folder according to the field prefix, and every other image comes from UI/Classic
            // under the field's own name.
            string expected = field.StartsWith("Font_") ? "Font/Classic/Font"
                : field == "card_under_back" ? "Cards/Classic/shadows/card_under_back"
                : field.StartsWith("card_F") ? "Cards/Classic/shadows/card_under_letter"
                : field.StartsWith("card_T") ? "Cards/Classic/shadows/card_under" : "UI/Classic/" + field;
            Assert.Equal(field + "=" + expected, a);
        }
    }

    [Fact]
    public void DesignWithoutArtLeavesImagesAndFontsEmpty()
    {
        // Neon has no files under Resources, so each Resources.Load gives null and every entry
        // ends right after the equals sign.
        Save("NowDesign", "Neon");
        Run("load Game");
        Assert.All(Art(GameObject.Find("ChangeDesign").GetComponent<Game_ChangeDesign_Controller>()), a => Assert.EndsWith("=", a));
    }

    [Fact]
    public void ClearScreenTakesTheSavedDesignsArt()
    {
        Save("NowDesign", "Wood");
        Run("load Claer");
        var art = Art(GameObject.Find("Clear").GetComponent<Game_ChangeDesign_Clear_Controller>());
        Assert.Equal(new[] {
            "UI_Background=UI/Wood/UI_background", "UI_reset=UI/Wood/UI_reset", "Font_Time_Play=Font/Wood/Font",
            "Particle_C=UI/Wood/Fx_ClearCard", "Particle_R=UI/Wood/Fx_ClearCard", "Particle_L=UI/Wood/Fx_ClearCard",
            "UI_coin=UI/Wood/UI_coin", "UI_coin_bg=UI/Wood/UI_coin_bg", "UI_coin_Text=Font/Wood/Font",
            "UI_Clear_coin_1=UI/Wood/UI_coin", "UI_Clear_coin_2=UI/Wood/UI_coin", "UI_Clear_coin_3=UI/Wood/UI_coin",
            "UI_Clear_coin_4=UI/Wood/UI_coin", "UI_Clear_coin_5=UI/Wood/UI_coin", "btn_AdVideo=UI/Wood/UI_btn" }, art);
    }

    [Fact]
    public void EachLandingCoinAddsOneAndDisablingShowsThemAgain()
    {
        Save("CountCoin", 10);
        // By 3.19 s the three GetCoin sounds have played but no coin has been added, so the save
        // still holds 10.
        Run("load Claer", "wait 3.19");
        Assert.Equal(10, Saved<int>("CountCoin"));
        Assert.Equal(3, Printed("sound: GetCoin GetCoinClip"));
        foreach (var (coin, total) in new[] { (1, 11), (2, 12), (3, 13) })
        {
            // The first coin lands just after 3.19 s, and the next two follow 0.25 s apart.
            Run(coin == 1 ? "wait 0.01" : "wait 0.25");
            Assert.Equal(total, Saved<int>("CountCoin"));
            Assert.Equal(total.ToString(), Text("CoinCounter/txt_Coin"));
            Assert.Equal(coin, Printed("sound: AddCoin AddCoinClip"));
            Assert.False(Shown("AniGetCoin" + coin));
        }
        // The reference is kept now because Find cannot reach the object once it is inactive.
        var reward = GameObject.Find("Clear_Coins");
        // No component has SetActive, so Call falls through to the GameObject itself and converts
        // "false" to a bool.
        Run("call Clear_Coins SetActive false");
        Assert.True(Shown("AniGetCoin1") && Shown("AniGetCoin2") && Shown("AniGetCoin3"));
        reward.SetActive(true);
        Run("wait 1.15");
        Assert.Equal(50f, GameObject.Find("AniGetCoin1").transform.localPosition.y, 0.5f);   // halfway up from its frame
    }

    [Fact]
    public void WithoutAThirdFrameTheRewardIsTwoCoins()
    {
        var build = Engine.Scenes["Claer"];
        // The field is cleared after the build but before Engine.Load enables the scene, so the
        // script never sees a third frame.
        Engine.Scenes["Claer"] = () => { build(); GameObject.Find("Clear_Coins").GetComponent<Game_Clear_Coins_Animation>().AniGetCoinWaku3 = null; };
        Run("load Claer", "wait 4");
        // Starting from no save, two landed coins leave a balance of 2.
        Assert.Equal(2, Saved<int>("CountCoin"));
    }

    [Theory]
    [InlineData(13, 1)]
    [InlineData(12, 0)]
    public void ClearNeedsThirteenCardsOnEachFoundation(int lastFoundation, int clears)
    {
        // Each add puts that many children named card under the foundation object, and CheckClear
        // is called once all four foundations are filled.
        Run("load Game", "add GridTop_F0 13", "add GridTop_F1 13", "add GridTop_F2 13", "add GridTop_F3 " + lastFoundation, "call Clear_Flag CheckClear");
        Assert.Equal(clears, Printed("scene: Claer"));
    }

    [Fact]
    public void SafeAreaClampsTheContainersAnchors()
    {
        // The safe area starts at 0,100 and measures 1000 by 1800 on a 1000 by 2000 screen, so
        // anchorMin.y = 100/2000 = 0.05 and anchorMax.y = (100 + 1800)/2000 = 0.95, while x stays
        // 0 to 1.
        Run("screen 1000 2000 0 100 1000 1800", "load Design");
        var rect = GameObject.Find("Canvas/Container").GetComponent<RectTransform>();
        Assert.Equal((0f, 0.05f, 1f, 0.95f), (rect.anchorMin.x, rect.anchorMin.y, rect.anchorMax.x, rect.anchorMax.y));
    }
}
