using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world: the engine is one static world, as is the game's own state.</summary>
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();

    static GameTest() { Scenes.Register(); }

    protected GameTest()
    {
        Player.Reset();
        LevelManagers.Count = 0;
        LevelManagers.ls = null;
        LevelSelection.ls = null;
        UIData._Instance = new UIData();
        System.Console.SetOut(output);
    }

    /// <summary>Loads a scene as the game would reach it, with its first frame run.</summary>
    protected static void Open(string scene, params int[] levelNoAndUnlocked)
    {
        if (levelNoAndUnlocked.Length > 0) PlayerPrefs.SetInt("LevelNo", levelNoAndUnlocked[0]);
        if (levelNoAndUnlocked.Length > 1) PlayerPrefs.SetInt("UnlockLevels", levelNoAndUnlocked[1]);
        Player.LoadScene(scene);
        Player.Frame();
    }

    /// <summary>Level n started and its objective closed with OK.</summary>
    protected static void Mission(int n)
    {
        Open("GamePlay", n);
        Type("click LevelManagers onObjOK");
    }

    protected static void Type(params string[] lines)
    {
        foreach (var line in lines) Program.Command(line);
    }

    protected static GameObject Any(string name) { return Player.FindAny(name); }
    protected static bool Shown(string name) { return Any(name).activeInHierarchy; }
    protected static string TextOf(string name) { return Any(name).GetComponent<Text>().text; }
    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
    protected static string TextureOf(string name) { return Any(name).GetComponent<MeshRenderer>().material.mainTexture.name; }

    protected static bool SkinIs(string name, string texture)
    {
        return Any(name).GetComponent<SkinnedMeshRenderer>().materials.All(m => m.mainTexture != null && m.mainTexture.name == texture);
    }
}
