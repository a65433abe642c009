/*
 * Gives scene tests a shared base: a module initializer moves persistent data into a fresh
 * temporary folder, and each test's constructor captures console output and resets purchase and
 * glitter state.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts unpaid, with no saved state and nothing picked, and reads what the game prints
public abstract class SceneTest
{
    protected readonly StringWriter output = new StringWriter();

    /// <summary>
    /// Runs once as the assembly loads, before any test constructor, so DataFile resolves inside
    /// the temporary folder.
    /// </summary>
    [ModuleInitializer]
    internal static void UseTemporaryDataFolder()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    protected SceneTest()
    {
        Console.SetOut(output);
        // Deleting a missing file does not throw, so the first test needs no check.
        File.Delete(DataFile);
        IAPData.RemoveAdsPurchased = false;
        AppModel.glitterEffectSelected = -1;
        AppModel.glitterEffectIsColour = true;
        AppModel.glitterEffectColour = Color.white;
    }

    protected static string DataFile => Path.Combine(Application.persistentDataPath, "iap.dat");

    protected static int ActiveScene => SceneManager.GetActiveScene().buildIndex;

    protected static Renderer Renderer(string name)
    {
        return Scenes.Find(name).GetComponent<Renderer>();
    }

    protected static bool Shown(string name)
    {
        return Renderer(name).enabled;
    }
}
