/*
 * These tests cover per-level progress kept in PlayerPrefs, ButtonExtend's pointer events,
 * HanoiTime's carrying arithmetic and the sigh animation events. Saved values use keys prefixed by
 * the current level number, such as "1_ElapsedStep", so changing PlayerData.Instance.CurrentLevel
 * makes the same LevelData read another level's data.
 */
using UnityEngine;
using Xunit;

public class ProgressTests
{
    [Fact]
    public void LevelDataKeepsEachLevelApartAndUnSavedResetClearsOnlyUnsaved()
    {
        Stage.Fresh();
        // The time string is years, days, seconds.
        PlayerPrefs.SetString("1_ElapsedTime", "1,10,3600");
        LevelData level = new LevelData();
        Assert.Equal("1,10,3600", level.ElapsedTime.TimeToString());
        // With no saved value, energy starts at 9000.
        Assert.Equal(9000, level.CurrentEnergy);
        level.ElapsedStep = 5;
        level.UnSavedElapsedStep = 2;
        level.CompletedDisk = 3;
        level.CurrentEnergy = 100;
        level.UnlockTimes = 1;
        level.UnSavedUnlockTimes = 4;
        level.DiskLocked = true;
        level.LockedStack = new HanoiStack(null, HanoiType.A, "StackA");
        level.SaveLockStackData();
        Assert.Equal(5, PlayerPrefs.GetInt("1_ElapsedStep"));
        // Level 2 has no saved keys, so the same object now reads defaults: zeros, 9000 energy and
        // an unlocked disk.
        PlayerData.Instance.CurrentLevel = 2;
        Assert.Equal(new float[] { 0, 0, 0, 9000, 0, 0 }, new float[] { level.ElapsedStep, level.UnSavedElapsedStep, level.CompletedDisk, level.CurrentEnergy, level.UnlockTimes, level.UnSavedUnlockTimes });
        Assert.False(level.DiskLocked);
        // SaveLockStackData wrote the locked stack's name and "null" for the missing unlock stack
        // under level 1 only.
        Assert.Equal(new[] { "StackA", "null", "" }, new[] { PlayerPrefs.GetString("1_LockedStack"), PlayerPrefs.GetString("1_UnlockStack"), PlayerPrefs.GetString("2_LockedStack") });
        PlayerData.Instance.CurrentLevel = 1;
        level.UnSavedElapsedTime.Seconds = 20;
        // Back on level 1, the reset keeps the saved step, disk, energy and unlock values and the
        // locked flag, and zeroes only the unsaved counters and the unsaved time.
        level.UnSavedReset();
        Assert.Equal(new float[] { 5, 0, 3, 100, 1, 0 }, new float[] { level.ElapsedStep, level.UnSavedElapsedStep, level.CompletedDisk, level.CurrentEnergy, level.UnlockTimes, level.UnSavedUnlockTimes });
        Assert.True(level.DiskLocked);
        Assert.Equal("0,0,0", level.UnSavedElapsedTime.TimeToString());
    }

    [Fact]
    public void ButtonRaisesEachEventOnceAndRepeatsPressWhileHeld()
    {
        Stage.Fresh();
        ButtonExtend button = Host.Make("Button").AddComponent<ButtonExtend>();
        button.OnPressInterval = 0.5f;
        int[] counts = new int[5];
        button.OnDown.AddListener(() => counts[0]++);
        button.OnUp.AddListener(() => counts[1]++);
        button.OnEnter.AddListener(() => counts[2]++);
        button.OnExit.AddListener(() => counts[3]++);
        button.OnPress.AddListener(() => counts[4]++);
        button.OnPointerEnter(null);
        button.OnPointerDown(null);
        // OnPress fires on the first 0.125 s frame after the press.
        Stage.Frames(1, 0.125f);
        Assert.Equal(new[] { 1, 0, 1, 0, 1 }, counts);
        Stage.Frames(3, 0.125f);
        Assert.Equal(1, counts[4]);
        // The repeat comes 0.5 s after the first press: nothing on frames two to four, a second
        // press on frame five.
        Stage.Frames(1, 0.125f);
        Assert.Equal(2, counts[4]);
        button.OnPointerExit(null);
        Stage.Frames(8, 0.125f);
        // Leaving the button stops the repeats even though it is still held, since eight more
        // frames add no press.
        Assert.Equal(new[] { 1, 0, 1, 1, 2 }, counts);
        button.OnPointerUp(null);
        // OnUp still fires after the pointer has left.
        Assert.Equal(1, counts[1]);
    }

    [Fact]
    public void TimeCarriesSecondsIntoDaysAndDaysIntoYears()
    {
        HanoiTime time = new HanoiTime();
        time.StringToTime("1,364,86000");
        time.AddTime(new HanoiTime { Seconds = 1000 });
        // 86000 + 1000 = 87000 seconds carries one 86400-second day and leaves 600; day 365 then
        // carries into a year, giving "2,0,600".
        Assert.Equal("2,0,600", time.TimeToString());
        // 600 + 87000 = 87600 seconds is one day and 1200 seconds, and the years add to 3.
        Assert.Equal("3,1,1200", time.SumTime(time, new HanoiTime { Years = 1, Seconds = 87000 }).TimeToString());
        Assert.Equal("0,1,3600", new HanoiTime { Seconds = 90000 }.TimeToString());
    }

    [Fact]
    public void SighEventsShowTheirSighObjects()
    {
        Stage.Fresh();
        AnimationEvent events = Host.Make("Face").AddComponent<AnimationEvent>();
        events.SighLeft = Host.Make("Face/SighLeft");
        events.SighRight = Host.Make("Face/SighRight");
        events.SighLeft.SetActive(false);
        events.SighRight.SetActive(false);
        // Each call activates only its own object.
        events.PlaySighLeft();
        Assert.True(events.SighLeft.activeSelf);
        Assert.False(events.SighRight.activeSelf);
        events.PlaySighRight();
        Assert.True(events.SighRight.activeSelf);
    }
}
