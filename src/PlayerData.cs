using UnityEngine;

/// <summary>
/// Lazily created singleton for the player's data; its keys keep each level's progress apart.
/// </summary>
public class PlayerData
{
    public enum InfoBarKey
    {
        ElapsedTime,
        CompletedDisk,
        CurrentEnergy,
        UnlockTimes,
        UnSavedUnlockTimes,
        ElapsedStep,
        UnSavedElapsedStep
    }

    public enum MiscKey
    {
        DiskLocked,
        LockedStack,
        UnlockStack
    }

    public static PlayerData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PlayerData();
            }
            return instance;
        }
    }

    /// <summary>
    /// 盘子的发光颜色
    /// </summary>
    public Color ColorC = new Color(1f, 1f, 1f);

    private int currentLevel;
    public int CurrentLevel
    {
        get
        {
            // Level 1 when nothing has been saved.
            currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
            return currentLevel;
        }
        set
        {
            currentLevel = value;
            PlayerPrefs.SetInt("CurrentLevel", currentLevel);
        }
    }

    /// <summary>
    /// The PlayerPrefs key of a HanoiType, InfoBarKey or MiscKey for the current level, e.g.
    /// "3_ElapsedStep" or "3_A".
    /// </summary>
    public string GetDataKey(System.Enum key)
    {
        return CurrentLevel + "_" + key.ToString();
    }

    private static PlayerData instance = null;
}
