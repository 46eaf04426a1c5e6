/*
 * Holds one level's progress figures, the three towers and the disk-lock state. Each counter
 * property reads PlayerPrefs on every get and writes it on every set, under keys built by
 * PlayerData.GetDataKey, so the stored value is what counts and the backing field only keeps the
 * last one read or written. ElapsedTime is parsed once in the constructor and not saved here; the
 * tower and lock references live only in memory, with SaveLockStackData storing just tower names.
 */
using UnityEngine;

public class LevelData
{
    public LevelData()
    {
        ElapsedTime = new HanoiTime();
        // Missing data reads as "0,0,0", parsed as years, days and seconds; a seconds value over a
        // day carries into days.
        ElapsedTime.StringToTime(PlayerPrefs.GetString(PlayerData.Instance.GetDataKey(PlayerData.InfoBarKey.ElapsedTime), "0,0,0"));
        UnSavedElapsedTime = new HanoiTime();
    }
    /// <summary>
    /// 用于存储所花费的时间
    /// </summary>
    public HanoiTime ElapsedTime { get; set; }
    /// <summary>
    /// Held only in memory and zero for each new LevelData, unlike the persisted unsaved step and
    /// unlock counters.
    /// </summary>
    public HanoiTime UnSavedElapsedTime { get; set; }


    private int completedDisk;
    public int CompletedDisk
    {
        get
        {
            // Re-reading on each get picks up a value written under the same key by other code; a
            // level with none saved reads 0.
            completedDisk = PlayerPrefs.GetInt(PlayerData.Instance.GetDataKey(PlayerData.InfoBarKey.CompletedDisk), 0);
            return completedDisk;
        }
        set
        {
            completedDisk = value;
            // The setter stores at once, so every increment is a PlayerPrefs write.
            PlayerPrefs.SetInt(PlayerData.Instance.GetDataKey(PlayerData.InfoBarKey.CompletedDisk), completedDisk);
        }
    }

    private float currentEnergy;
    public float CurrentEnergy
    {
        get
        {
            // With nothing saved, energy starts at 9000.
            currentEnergy = PlayerPrefs.GetFloat(PlayerData.Instance.GetDataKey(PlayerData.InfoBarKey.CurrentEnergy), 9000);
            return currentEnergy;
        }
        set
        {
            currentEnergy = value;
            PlayerPrefs.SetFloat(PlayerData.Instance.GetDataKey(PlayerData.InfoBarKey.CurrentEnergy), currentEnergy);
        }
    }

    private int unlockTimes;
    public int UnlockTimes
    {
        get
        {
            unlockTimes = PlayerPrefs.GetInt(PlayerData.Instance.GetDataKey(PlayerData.InfoBarKey.UnlockTimes), 0);
            return unlockTimes;
        }
        set
        {
            unlockTimes = value;
            PlayerPrefs.SetInt(PlayerData.Instance.GetDataKey(PlayerData.InfoBarKey.UnlockTimes), unlockTimes);
        }
    }

    private int unSavedUnlockTimes;
    public int UnSavedUnlockTimes
    {
        get
        {
            // Persisted like the saved counters, so an unsaved count survives a restart until
            // UnSavedReset zeroes it.
            unSavedUnlockTimes = PlayerPrefs.GetInt(PlayerData.Instance.GetDataKey(PlayerData.InfoBarKey.UnSavedUnlockTimes), 0);
            return unSavedUnlockTimes;
        }
        set
        {
            unSavedUnlockTimes = value;
            PlayerPrefs.SetInt(PlayerData.Instance.GetDataKey(PlayerData.InfoBarKey.UnSavedUnlockTimes), unSavedUnlockTimes);
        }
    }

    private int elapsedStep;
    public int ElapsedStep
    {
        get
        {
            elapsedStep = PlayerPrefs.GetInt(PlayerData.Instance.GetDataKey(PlayerData.InfoBarKey.ElapsedStep), 0);
            return elapsedStep;
        }
        set
        {
            elapsedStep = value;
            PlayerPrefs.SetInt(PlayerData.Instance.GetDataKey(PlayerData.InfoBarKey.ElapsedStep), elapsedStep);
        }
    }

    private int unSavedElapsedStep;
    public int UnSavedElapsedStep
    {
        get
        {
            unSavedElapsedStep = PlayerPrefs.GetInt(PlayerData.Instance.GetDataKey(PlayerData.InfoBarKey.UnSavedElapsedStep), 0);
            return unSavedElapsedStep;
        }
        set
        {
            unSavedElapsedStep = value;
            PlayerPrefs.SetInt(PlayerData.Instance.GetDataKey(PlayerData.InfoBarKey.UnSavedElapsedStep), unSavedElapsedStep);
        }
    }
    /// <summary>
    /// 锁盘开关
    /// </summary>
    private bool diskLocked;
    public bool DiskLocked
    {
        get
        {
            // Stored as 1 or 0; any non-zero value reads as locked.
            diskLocked = PlayerPrefs.GetInt(PlayerData.Instance.GetDataKey(PlayerData.MiscKey.DiskLocked), 0) == 0 ? false : true;
            return diskLocked;
        }
        set
        {
            diskLocked = value;
            PlayerPrefs.SetInt(PlayerData.Instance.GetDataKey(PlayerData.MiscKey.DiskLocked), diskLocked == true ? 1 : 0);
        }
    }
    /// <summary>
    /// 锁盘的塔
    /// </summary>
    public HanoiStack LockedStack { get; set; }
    /// <summary>
    /// 目标塔
    /// </summary>
    public HanoiStack UnlockStack { get; set; }
    /// <summary>
    /// 锁住的盘子（塔顶盘子）
    /// </summary>
    public GameObject LockedDisk { get; set; }


    /// <summary>
    /// A塔本体
    /// </summary>
    public HanoiStack StackA { get; set; }
    /// <summary>
    /// B塔本体
    /// </summary>
    public HanoiStack StackB { get; set; }
    /// <summary>
    /// C塔本体
    /// </summary>
    public HanoiStack StackC { get; set; }

    /// <summary>
    /// 锁盘相关的数据
    /// </summary>
    public void SaveLockStackData()
    {
        // Kept per level through GetDataKey; an absent stack is saved as the text "null".
        PlayerPrefs.SetString(PlayerData.Instance.GetDataKey(PlayerData.MiscKey.LockedStack), LockedStack == null ? "null" : LockedStack.name);
        // The saved names come from HanoiStack.name, the name passed to its constructor.
        PlayerPrefs.SetString(PlayerData.Instance.GetDataKey(PlayerData.MiscKey.UnlockStack), UnlockStack == null ? "null" : UnlockStack.name);
    }

    /// <summary>
    /// Writes zeros to storage for the two persisted counters, while the time reset only clears the
    /// in-memory value.
    /// </summary>
    public void UnSavedReset()
    {
        UnSavedElapsedStep = 0;
        UnSavedElapsedTime.Reset();
        UnSavedUnlockTimes = 0;
    }


}
