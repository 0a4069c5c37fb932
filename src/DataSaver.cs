using System;
using System.IO;
using System.Text.Json;
using AssemblyCSharpfirstpass;
using UnityEngine;

/// <summary>
/// The one save file, a DataUnit as JSON under Application.persistentDataPath.
/// </summary>
public static class DataSaver
{
    private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

    private static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "save.json"); }
    }

    public static bool IsAlreadyAFileForSave()
    {
        return File.Exists(SavePath);
    }

    public static void SaveDataInitGameShipment()
    {
        Save(GameShipment());
    }

    /// <summary>
    /// The saved data; before the first save, what a new install ships with.
    /// </summary>
    public static DataUnit Load()
    {
        if (!IsAlreadyAFileForSave())
            return GameShipment();
        return JsonSerializer.Deserialize<DataUnit>(File.ReadAllText(SavePath), Options);
    }

    /// <summary>
    /// Keeps the better of the saved and the new percentage of the level.
    /// </summary>
    public static void SaveNewScore(LevelScorePair pair)
    {
        DataUnit data = Load();
        if (pair.matchedMapping > data.maxLevelsScores[pair.idRelease - 1])
        {
            data.maxLevelsScores[pair.idRelease - 1] = pair.matchedMapping;
            Save(data);
        }
    }

    /// <summary>
    /// Records the level as reached; a higher level reached before stays, so a replay of an early
    /// level locks nothing again.
    /// </summary>
    public static void SaveReachedId(int idRelease)
    {
        DataUnit data = Load();
        if (idRelease > data.levelReachedIdRelease)
        {
            data.levelReachedIdRelease = idRelease;
            Save(data);
        }
    }

    /// <summary>
    /// Brings a reached id past the last level back to level 20.
    /// </summary>
    public static void SaveReachedId21Case()
    {
        DataUnit data = Load();
        data.levelReachedIdRelease = Math.Min(data.levelReachedIdRelease, 20);
        Save(data);
    }

    public static void SaveAchievementType(AchievementType aType)
    {
        DataUnit data = Load();
        data.aTypeSoFar = aType;
        Save(data);
    }

    /// <summary>
    /// What a new install ships with: level 1 reached, 20 zero scores and no achievement.
    /// </summary>
    private static DataUnit GameShipment()
    {
        return new DataUnit { levelReachedIdRelease = 1, maxLevelsScores = new float[20], aTypeSoFar = AchievementType.None };
    }

    private static void Save(DataUnit data)
    {
        File.WriteAllText(SavePath, JsonSerializer.Serialize(data, Options));
    }
}
