// The host's part, which the engine, Zenject and the game's native code would do: objects built as the engine
// builds them, [Inject] fields filled, and the native bodies of the IL2CPP proxies given to the stand-in runtime.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Il2CppInterop.Runtime;
using Il2CppSystem.Collections.Generic;
using ST.Items.Domain.DataAccessInterface;
using ST.Save.Components;
using ST.Save.Frameworks_Drivers;
using ST.Save.Frameworks_Drivers.EasySave3;
using ST.Save.FrameWorks_Drivers;
using ST.Save.InterfaceAdapters.Presenters.ViewInterface;
using ST.Stage.ApplicationBusinessRules;
using ST.UI.Domain;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Managed = System.Collections.Generic;

public static class Scene
{
    public static T Component<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>Fills each [Inject] field with the binding of its type, as Zenject does.</summary>
    public static void Inject(object target, params object[] bindings)
    {
        foreach (FieldInfo field in target.GetType().GetFields().Where(f => f.IsDefined(typeof(InjectAttribute))))
        {
            field.SetValue(target, bindings.First(field.FieldType.IsInstanceOfType));
        }
    }

    /// <summary>A load slot as the prefab holds it: a button with the slot and its initial selection, and a child
    /// for each text and the stage image.</summary>
    public static LoadSlot LoadSlot(string saveFileName, params object[] bindings)
    {
        GameObject slotObject = new GameObject("LoadSlot");
        slotObject.AddComponent<Button>();
        LoadSlot slot = slotObject.AddComponent<LoadSlot>();
        slot._initializeSelectable = slotObject.AddComponent<InitializeSelectable>();
        slot._saveFileName = saveFileName;
        slot._playerName = Child<TMP_Text>(slotObject, "PlayerName");
        slot._whenSavedLast = Child<TMP_Text>(slotObject, "WhenSavedLast");
        slot._totalPlayedTime = Child<TMP_Text>(slotObject, "TotalPlayedTime");
        slot._stageName = Child<TMP_Text>(slotObject, "StageName");
        slot._checkPointName = Child<TMP_Text>(slotObject, "CheckPointName");
        slot._playerLevel = Child<TMP_Text>(slotObject, "PlayerLevel");
        slot._stageImage = Child<Image>(slotObject, "StageImage");
        Inject(slot, bindings);
        return slot;
    }

    public static T Child<T>(GameObject parent, string name) where T : Component, new()
    {
        T component = Component<T>(name);
        component.transform.SetParent(parent.transform);
        return component;
    }

    public static void CallPrivate(object target, string method) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);

    public static Managed.Dictionary<string, FungusIntegerVariablesStorageManager.SerializedIntegerVariable[]> Variables(string key, params (string key, int value)[] variables) =>
        new Managed.Dictionary<string, FungusIntegerVariablesStorageManager.SerializedIntegerVariable[]>
        {
            [key] = variables.Select(v => new FungusIntegerVariablesStorageManager.SerializedIntegerVariable { key = v.key, value = v.value }).ToArray()
        };
}

/// <summary>The game's native bodies: each keeps what it is given in the object's native fields, reads it back,
/// or answers from its input. Save files are written through ES3.</summary>
public static unsafe class NativeGame
{
    static bool _installed;

    public static IntPtr ClassOf<T>()
    {
        RuntimeHelpers.RunClassConstructor(typeof(T).TypeHandle);
        return Il2CppClassPointerStore<T>.NativeClassPtr;
    }

    public static IntPtr New<T>() => IL2CPP.il2cpp_object_new(ClassOf<T>());

    public static IntPtr NewNative(string assemblyName, string namespaze, string className) => IL2CPP.il2cpp_object_new(IL2CPP.GetIl2CppClass(assemblyName, namespaze, className));

    static readonly IntPtr SettingsClass = IL2CPP.GetIl2CppClass("Assembly-CSharp-firstpass.dll", "", "ES3Settings");
    static readonly IntPtr SettingsPath = IL2CPP.GetIl2CppField(SettingsClass, "path");

    public static ES3Settings Settings(string path)
    {
        IntPtr settings = IL2CPP.il2cpp_object_new(SettingsClass);
        *(IntPtr*)(settings + (int)IL2CPP.il2cpp_field_get_offset(SettingsPath)) = IL2CPP.ManagedStringToIl2Cpp(path);
        return new ES3Settings(settings);
    }

    static string PathOf(IntPtr settings) => Str(*(IntPtr*)(settings + (int)IL2CPP.il2cpp_field_get_offset(SettingsPath)));

    static string Str(IntPtr il2CppString) => IL2CPP.Il2CppStringToManaged(il2CppString);

    static IntPtr Box(bool value) => IL2CPP.il2cpp_value_box(Il2CppClassPointerStore<bool>.NativeClassPtr, (IntPtr)(&value));

    static void Body<T>(uint token, NativeBody body) => IL2CPP.SetNativeBody(IL2CPP.GetIl2CppMethodByToken(ClassOf<T>(), token), body);

    static Dictionary<string, bool> Flags(StageDataStorage storage, string stageId)
    {
        if (!storage._saveDataDictionary.TryGetValue(stageId, out Dictionary<string, bool> flags))
        {
            storage._saveDataDictionary[stageId] = flags = new Dictionary<string, bool>();
        }
        return flags;
    }

    static Managed.Dictionary<string, Managed.Dictionary<string, bool>> StagesIn(string path) =>
        ES3.Load(StageDataStorage.STAGE_DATA_KEY, path, new Managed.Dictionary<string, Managed.Dictionary<string, bool>>());

    static bool NeedRestore(IntPtr settings) => !ES3.Load(BackUpSaver.SAVE_COMPLETED_MARK, PathOf(settings), false);

    public static void Install()
    {
        lock (typeof(NativeGame))
        {
            if (_installed)
            {
                return;
            }
            _installed = true;
        }

        // The values that the classes' native static initialisers give.
        PermanentStageData.STAGE_DATA_KEY = "PermanentStageData";
        StageDataStorage.STAGE_DATA_KEY = "StageDataStorage";
        BackUpSaver.SAVE_COMPLETED_MARK = "SaveCompleted";

        // PermanentStageData: flags in _saveData, written to and read from a save file.
        Body<PermanentStageData>(100663301, (m, self, a) => { new PermanentStageData(self)._saveData = new Dictionary<string, bool>(); return IntPtr.Zero; });
        Body<PermanentStageData>(100663297, (m, self, a) => { new PermanentStageData(self)._saveData[Str(a[0])] = *(bool*)a[1]; return IntPtr.Zero; });
        Body<PermanentStageData>(100663298, (m, self, a) => Box(new PermanentStageData(self)._saveData.TryGetValue(Str(a[0]), out bool value) ? value : *(bool*)a[1]));
        Body<PermanentStageData>(100663299, (m, self, a) =>
        {
            Dictionary<string, bool> flags = new PermanentStageData(self)._saveData;
            foreach (var flag in ES3.Load(PermanentStageData.STAGE_DATA_KEY, Str(a[0]), new Managed.Dictionary<string, bool>()))
            {
                flags[flag.Key] = flag.Value;
            }
            return IntPtr.Zero;
        });
        Body<PermanentStageData>(100663300, (m, self, a) =>
        {
            ES3.Save(PermanentStageData.STAGE_DATA_KEY, new PermanentStageData(self)._saveData.ToDictionary(f => f.Key, f => f.Value), Str(a[0]));
            return IntPtr.Zero;
        });

        // StageDataStorage: flags per stage id in _saveDataDictionary; Delete removes one stage from the file.
        Body<StageDataStorage>(100663307, (m, self, a) => { new StageDataStorage(self)._saveDataDictionary = new Dictionary<string, Dictionary<string, bool>>(); return IntPtr.Zero; });
        Body<StageDataStorage>(100663302, (m, self, a) => { Flags(new StageDataStorage(self), Str(a[2]))[Str(a[0])] = *(bool*)a[1]; return IntPtr.Zero; });
        Body<StageDataStorage>(100663303, (m, self, a) => Box(Flags(new StageDataStorage(self), Str(a[2])).TryGetValue(Str(a[0]), out bool value) ? value : *(bool*)a[1]));
        Body<StageDataStorage>(100663304, (m, self, a) =>
        {
            StageDataStorage storage = new StageDataStorage(self);
            foreach (var stage in StagesIn(Str(a[0])))
            {
                foreach (var flag in stage.Value)
                {
                    Flags(storage, stage.Key)[flag.Key] = flag.Value;
                }
            }
            return IntPtr.Zero;
        });
        Body<StageDataStorage>(100663305, (m, self, a) =>
        {
            ES3.Save(StageDataStorage.STAGE_DATA_KEY, new StageDataStorage(self)._saveDataDictionary.ToDictionary(s => s.Key, s => s.Value.ToDictionary(f => f.Key, f => f.Value)), Str(a[0]));
            return IntPtr.Zero;
        });
        Body<StageDataStorage>(100663306, (m, self, a) =>
        {
            string path = Str(a[0]);
            var stages = StagesIn(path);
            if (!stages.Remove(Str(a[1])))
            {
                throw new InvalidOperationException("stage " + Str(a[1]) + " is not in " + Path.GetFileName(path));
            }
            ES3.Save(StageDataStorage.STAGE_DATA_KEY, stages, path);
            return IntPtr.Zero;
        });

        // BackUpSaver: BeginSave keeps a back-up and clears the completed mark, EndSave sets it; a file without
        // the mark needs its back-up restored.
        Body<BackUpSaver>(100663376, (m, self, a) =>
        {
            string path = Str(a[0]);
            if (File.Exists(path))
            {
                File.Copy(path, path + ".bak", true);
            }
            ES3.DeleteKey(BackUpSaver.SAVE_COMPLETED_MARK, path);
            return IntPtr.Zero;
        });
        Body<BackUpSaver>(100663377, (m, self, a) => { ES3.Save(BackUpSaver.SAVE_COMPLETED_MARK, true, Str(a[0])); return IntPtr.Zero; });
        Body<BackUpSaver>(100663375, (m, self, a) => Box(NeedRestore(a[0])));
        Body<BackUpSaver>(100663374, (m, self, a) =>
        {
            if (!NeedRestore(a[0]))
            {
                return Box(false);
            }
            File.Copy(PathOf(a[0]) + ".bak", PathOf(a[0]), true);
            return Box(true);
        });

        // CachedSaveFile: Save<T> keeps each value, boxed when T is a value type, in _cachedDiff; Commit writes
        // them to the settings' file and empties the cache.
        Body<CachedSaveFile>(100663381, (m, self, a) => { new CachedSaveFile(self)._cachedDiff = new Dictionary<string, Il2CppSystem.Object>(); return IntPtr.Zero; });
        Body<CachedSaveFile>(100663379, (m, self, a) =>
        {
            IntPtr type = IL2CPP.GetGenericArgument(m);
            new CachedSaveFile(self)._cachedDiff[Str(a[0])] = new Il2CppSystem.Object(IL2CPP.il2cpp_class_is_valuetype(type) ? IL2CPP.il2cpp_value_box(type, a[1]) : a[1]);
            return IntPtr.Zero;
        });
        Body<CachedSaveFile>(100663380, (m, self, a) =>
        {
            Dictionary<string, Il2CppSystem.Object> diff = new CachedSaveFile(self)._cachedDiff;
            foreach (var value in diff)
            {
                ES3.Save(value.Key, ToManaged(value.Value.Pointer), PathOf(a[0]));
            }
            diff.Clear();
            return IntPtr.Zero;
        });

        // SaveDataInitializer: the constructor keeps its three gateways; Initialize starts a save file and needs
        // all three.
        Body<SaveDataInitializer>(100663331, (m, self, a) =>
        {
            SaveDataInitializer initializer = new SaveDataInitializer(self);
            initializer._checkPointGateway = a[0] == IntPtr.Zero ? null : new ICheckPointGateway(a[0]);
            initializer._itemSaver = a[1] == IntPtr.Zero ? null : new IItemSaver(a[1]);
            initializer._itemShortcutLoader = a[2] == IntPtr.Zero ? null : new IItemShortcutLoader(a[2]);
            return IntPtr.Zero;
        });
        Body<SaveDataInitializer>(100663332, (m, self, a) =>
        {
            SaveDataInitializer initializer = new SaveDataInitializer(self);
            if (initializer._checkPointGateway == null || initializer._itemSaver == null || initializer._itemShortcutLoader == null)
            {
                throw new InvalidOperationException("SaveDataInitializer is missing a gateway");
            }
            ES3.Save("Initialized", true, Str(a[0]));
            return IntPtr.Zero;
        });

        // LoadSlotFactory: Awake parents new slots under a transform of its own unless one is set; Create makes a
        // slot view from the load menu prefab, or none without a prefab.
        Body<LoadSlotFactory>(100663360, (m, self, a) =>
        {
            LoadSlotFactory factory = new LoadSlotFactory(self);
            factory._parent ??= new Transform(NewNative("UnityEngine.CoreModule.dll", "UnityEngine", "Transform"));
            return IntPtr.Zero;
        });
        Body<LoadSlotFactory>(100663361, (m, self, a) => new LoadSlotFactory(self)._loadMenuPrefab == null ? IntPtr.Zero : New<ILoadSlotView>());
    }

    /// <summary>A native string, or a boxed int or bool, as a managed value.</summary>
    public static object ToManaged(IntPtr obj)
    {
        IntPtr type = IL2CPP.il2cpp_object_get_class(obj);
        if (type == Il2CppClassPointerStore<string>.NativeClassPtr)
        {
            return Str(obj);
        }
        return type == Il2CppClassPointerStore<int>.NativeClassPtr ? *(int*)IL2CPP.il2cpp_object_unbox(obj) : *(bool*)IL2CPP.il2cpp_object_unbox(obj);
    }
}
