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

    static void Close(FormBase form)
    {
        form.cgForm.alpha = 0;
        form.gameObject.SetActive(false);
    }
}
