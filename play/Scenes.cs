using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes as the missing Unity scene files would hold them: their root objects and the
/// values a scene sets. The engine's wiring fills every other serialized reference.
/// </summary>
public static partial class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Menu", BuildMenu, WireMenu);
        Engine.RegisterScene("GamePlay", BuildGamePlay, WireGamePlay);
        RegisterAnimations();
    }

    static GameObject Obj(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    static T[] Many<T>(string name, Transform parent, int count) where T : Component
    {
        return Enumerable.Range(0, count).Select(i => Add<T>(name + i, parent)).ToArray();
    }

    /// <summary>Gives parent the children a row is read by, by index; kinds: t Text, i Image, b Button, o plain.</summary>
    static void Children(Transform parent, string kinds)
    {
        for (int i = 0; i < kinds.Length; i++)
        {
            var go = Obj(parent.name + "_" + i, parent);
            switch (kinds[i])
            {
                case 't': go.AddComponent<Text>(); break;
                case 'i': go.AddComponent<Image>(); break;
                case 'b': go.AddComponent<Button>(); break;
            }
        }
    }

    /// <summary>Sets a private serialized field, as the scene file would.</summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
            .SetValue(target, value);
    }

    /// <summary>The coin shop with its packs' amounts and prices, in both scenes.</summary>
    static FormCoins CoinShop(Transform canvas)
    {
        var coins = Add<FormCoins>("FormCoins", canvas);
        coins.lstGold = new[] { 1000, 2500, 6000, 13000, 30000, 70000, 150000, 400000 };
        coins.lstGoldAddbeans = new[] { 0, 1000, 2000, 5000, 10000, 20000 };
        coins.lstBeansAdd = new[] { 5, 10, 25, 50, 100, 250 };
        coins.txtCoinAddbean = Many<Text>("txtCoinAddbean", coins.transform, 6);
        coins.lstGem = new[] { 5, 12, 30, 65, 140, 300, 650, 1400 };
        coins.lstIAP = new[] { 1, 2, 5, 10, 20, 50, 100, 200, 1, 2, 5, 10, 20, 50, 1, 2, 5, 10, 20, 50, 100, 200, 1, 2, 5, 10, 2 };
        coins.tabs = Many<Image>("tab", coins.transform, 4);
        coins.lstScrolls = Enumerable.Range(0, 4).Select(i => Obj("scroll" + i, coins.transform)).ToArray();
        return coins;
    }

    static void Close(FormBase form)
    {
        form.cgForm.alpha = 0;
        form.gameObject.SetActive(false);
    }
}
