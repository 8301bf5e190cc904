using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the game as the start does, with its own PlayerPrefs file, and drives it with the
/// start's typed commands.
/// </summary>
public abstract class Play : IDisposable
{
    protected const string G = "Canvas/Game(Clone)/";
    protected StringWriter output = new StringWriter();
    readonly string prefs = Path.GetTempFileName();

    protected Play()
    {
        EngineHost.PrefsFile = prefs;
        Launch();
    }

    protected void Launch()
    {
        EngineHost.Output = output = new StringWriter();
        EngineHost.Load(Scene.Build);
        EngineHost.Frame();
    }

    protected void Relaunch()
    {
        EngineHost.Quit();
        Launch();
    }

    protected void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Program.Run(command);
        }
    }

    /// <summary>
    /// Clears what was printed so far and runs the commands; returns what they printed.
    /// </summary>
    protected string Said(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        Do(commands);
        return output.ToString();
    }

    protected void Give(params int[] ids)
    {
        foreach (var id in ids)
        {
            Knapsack.Instance.GetItemByID(id);
        }
    }

    /// <summary>
    /// Cycles the knapsack up to the item and selects it.
    /// </summary>
    protected void Equip(int id)
    {
        for (int i = 0; i < 10 && Current() != id; i++)
        {
            Do("click Canvas/Knapsack/Up");
        }
        Do("click Canvas/Knapsack/Equip");
    }

    protected int Current()
    {
        var slots = Go("Canvas/Knapsack/ItemBg").transform;
        for (int i = 0; i < slots.childCount; i++)
        {
            if (slots.GetChild(i).gameObject.activeSelf)
            {
                return slots.GetChild(i).GetComponent<ItemUI>().id;
            }
        }
        return 0;
    }

    protected GameObject Go(string path)
    {
        return EngineHost.Find(path).gameObject;
    }

    protected T Get<T>(string path)
    {
        return Go(path).GetComponent<T>();
    }

    protected bool Shown(string path)
    {
        return Go(path).activeInHierarchy;
    }

    public void Dispose()
    {
        EngineHost.Quit();
        File.Delete(prefs);
    }
}
