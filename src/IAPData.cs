/*
 * Persists the remove-ads flag as a single boolean written by BinaryWriter to iap.dat under the
 * persistent data path; Save rewrites the file, and Load falls back to false when it is missing.
 */
using System;
using System.IO;
using UnityEngine;

[Serializable]
public static class IAPData
{

    public static bool RemoveAdsPurchased = false;

    private static string DATA_PATH =
        Application.persistentDataPath + "/iap.dat";

    public static void Save()
    {
        // Deleting first means no bytes from the old file linger after the new value.
        if (File.Exists(DATA_PATH)) { File.Delete(DATA_PATH); }

        FileStream file = File.Open(DATA_PATH, FileMode.OpenOrCreate);

        BinaryWriter writer = new BinaryWriter(file);
        writer.Write(RemoveAdsPurchased);
        writer.Flush();

        file.Close();
    }

    public static void Load()
    {
        if (File.Exists(DATA_PATH))
        {
            FileStream file = File.Open(DATA_PATH, FileMode.Open);
            BinaryReader reader = new BinaryReader(file);

            bool data = reader.ReadBoolean();
            file.Close();

            RemoveAdsPurchased = data;
        }
        else
        {
            RemoveAdsPurchased = false;
        }
    }
}
