// The three scenes the scripts load, laid out in code: only the objects that the scripts look up or that their public
// fields reference, with the inspector values set here.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each builder runs inside Engine.Load before the engine goes live, so every component added
    /// and field set here is in place before any Awake, OnEnable or Start is called.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["Design"] = Design;
        Engine.Scenes["Game"] = Game;
        Engine.Scenes["Claer"] = Claer;
    }

    static void Design()
    {
        Make("Canvas/Container", typeof(SafeAreaBounds));
        Make("Canvas/Container/Header/Coin_Counter", typeof(Common_Coin_Controller));
        Make("Canvas/Container/Header/Coin_Counter/txt_Coin", typeof(Text));
        Make("Canvas/Container/Header/btn_Back", typeof(Image), typeof(Common_Move_Controller));
        // There are two panels, Classic at 100 and Wood at 300, and each has the same children;
        // the price goes into BuyPrice before the scene is live.
        foreach (var (design, price) in new[] { ("Classic", 100), ("Wood", 300) })
        {
            string panel = "Canvas/Container/Main/Scroll View/Viewport/Content/" + design;
            var list = Make(panel, typeof(Design_List_Controller));
            // Make takes no tag, so the tag is set afterwards; FindGameObjectsWithTag then returns
            // both panels, as long as they are active.
            list.tag = "CardDesignPanel";
            list.GetComponent<Design_List_Controller>().BuyPrice = price;
            foreach (var child in new[] { "StatusIcon/Design_Icon_Check_off", "StatusIcon/Design_Icon_Check_on", "StatusIcon/Design_Icon_Lock", "Button/btn_Change" })
                Make(panel + "/" + child, typeof(Image));
            Make(panel + "/Button/btn_UnLock", typeof(Image), typeof(Button));
            Make(panel + "/Button/btn_UnLock/txt_BuyCoin", typeof(Text));
        }
        var pop = Make("Canvas/Container/Pop", typeof(Design_Pop_Controller));
        Make("Canvas/Container/Pop/pop_Filter", typeof(Image));
        Make("Canvas/Container/Pop/pop_UnLock", typeof(Design_Pop_UnLock));
        Make("Canvas/Container/Pop/pop_UnLock/Panel_Pop_bg/Coin/img_Coin_bg/txt_Coin_Before", typeof(Text));
        Make("Canvas/Container/Pop/pop_UnLock/Panel_Pop_bg/Coin/img_Coin_bg/txt_Coin_After", typeof(Text));
        Make("Canvas/Container/Pop/pop_Thumbnail", typeof(Design_Pop_Thumbnail));
        Make("Canvas/Container/Pop/pop_Thumbnail/img_Thumbnail", typeof(Image));
        Make("Canvas/Container/Pop/xUnLockAudio", typeof(AudioSource));
        Make("Canvas/Container/Pop/xCloceAudio", typeof(AudioSource));
        // Wire runs after the popup's children exist, so a field named like one of them binds to
        // that child instead of to a new root object.
        Wire(pop.GetComponent<Design_Pop_Controller>());
        Make("Analytics", typeof(Design_Analytics));
    }

    static void Game()
    {
        Make("Coin_Counter", typeof(Common_Coin_Controller));
        var coinText = Make("Coin_Counter/txt_Coin", typeof(Text)).GetComponent<Text>();
        Make("UI_design", typeof(Image), typeof(Common_Move_Controller));
        var design = Make("ChangeDesign", typeof(Game_ChangeDesign_Controller)).GetComponent<Game_ChangeDesign_Controller>();
        // This is set before Wire, which fills only null fields, so the field keeps the counter's
        // text.
        design.Font_CoinCounter = coinText;
        // A GameObject field with no object of its name gets a new root object that carries an
        // Image.
        Wire(design, typeof(Image));
        Wire(Make("Clear_Flag", typeof(Game_Clear_Flag)).GetComponent<Game_Clear_Flag>());
        Make("Analytics", typeof(Game_Analytics));
    }

    static void Claer()
    {
        Make("CoinCounter", typeof(Common_Coin_Controller));
        Make("CoinCounter/UI_coin_bg", typeof(Image));
        Make("CoinCounter/UI_coin", typeof(Image));
        var coinText = Make("CoinCounter/txt_Coin", typeof(Text)).GetComponent<Text>();
        // Iterating the string yields the characters C, R and L, which gives Particle_C,
        // Particle_R and Particle_L.
        foreach (var side in "CRL") Make("Particle_" + side, typeof(ParticleSystem), typeof(ParticleSystemRenderer));
        var clear = Make("Clear", typeof(Game_ChangeDesign_Clear_Controller), typeof(Common_MoveAuto_Controller));
        clear.GetComponent<Game_ChangeDesign_Clear_Controller>().UI_coin_Text = coinText;
        Wire(clear.GetComponent<Game_ChangeDesign_Clear_Controller>(), typeof(Image));
        var move = clear.GetComponent<Common_MoveAuto_Controller>();
        move.ScreenName = "Game";
        move.AutoMoveTime = 5;
        for (int i = 1; i <= 3; i++) Make($"AniGetCoinWaku{i}", typeof(CanvasGroup));
        for (int i = 1; i <= 3; i++) Make($"AniGetCoinWaku{i}/AniGetCoin{i}", typeof(Image));
        Wire(Make("Clear_Coins", typeof(Game_Clear_Coins_Animation)).GetComponent<Game_Clear_Coins_Animation>());
        // This Find succeeds only because one of the Wire calls above matched or made an object of
        // that name; as a root object, its position equals its localPosition.
        GameObject.Find("AniCoinCounter").transform.position = new Vector2(0, 800);   // the counter the coins fly to, above their frames
    }

    // Makes the objects along a path that the scene lacks yet, and gives the last one these components.
    static GameObject Make(string path, params Type[] components)
    {
        Transform at = null;
        foreach (var name in path.Split('/'))
        {
            // The first name is looked up among the scene's roots and the rest among children,
            // including inactive ones.
            var next = at == null ? Engine.Roots.FirstOrDefault(r => r.name == name)?.transform : at.Find(name);
            // A new GameObject starts as a root; SetParent moves it under the previous level, or
            // leaves it a root when there is none.
            if (next == null) (next = new GameObject(name).transform).SetParent(at);
            at = next;
        }
        // Null types are skipped so Wire can make a bare object; calling Make again on an existing
        // path adds the components a second time.
        foreach (var c in components.Where(c => c != null)) at.gameObject.AddComponent(c);
        return at.gameObject;
    }

    // Wires each empty object field to the scene's object of the field's name (case aside), made at the root when the
    // scene has none: with `component` for a GameObject field, with the field's own type for a component field.
    static void Wire(Component script, Type component = null)
    {
        // Only fields of a type derived from UnityEngine.Object that are still null are filled, so
        // values set before the call stay.
        foreach (var f in script.GetType().GetFields().Where(f => f.FieldType.IsSubclassOf(typeof(UnityEngine.Object)) && f.GetValue(script) == null))
        {
            // A clip is no component and has no place in the tree, so the field gets a new clip
            // named after itself.
            if (f.FieldType == typeof(AudioClip)) { f.SetValue(script, new AudioClip { name = f.Name }); continue; }
            bool plain = f.FieldType == typeof(GameObject);
            // The first object in tree order whose name matches wins, active or not; if that
            // object lacks the field's component, the field stays null.
            var o = Engine.Objects().FirstOrDefault(o => o.name.Equals(f.Name, StringComparison.OrdinalIgnoreCase)) ?? Make(f.Name, plain ? component : f.FieldType);
            f.SetValue(script, plain ? o : o.GetComponent(f.FieldType));
        }
    }
}
