using UnityEngine;

/// <summary>
/// Elapsed play time split into years, days and seconds of the current day, saved as
/// "years,days,seconds".
/// </summary>
public class HanoiTime
{


    private int years;
    private int days;
    private int seconds;
    public HanoiTime()
    {
    }

    public int Years
    {
        get
        {
            return years;
        }

        set
        {
            years = value;
        }
    }

    public int Days
    {
        get
        {
            return days;
        }

        set
        {
            days = value;
        }
    }

    public int Seconds
    {
        get
        {
            return seconds;
        }

        set
        {
            // Whole days of the value carry into Days, and whole years of Days into Years; 90000 on
            // a new time gives seconds 3600, days 1, years 0.
            seconds = value % (24 * 60 * 60);
            days += Mathf.FloorToInt(value / (24 * 60 * 60));
            years += Mathf.FloorToInt(days / 365);
            days = days % 365;
        }
    }

    public void Reset()
    {
        this.Years = 0;
        this.Days = 0;
        this.Seconds = 0;
    }

    public HanoiTime SumTime(HanoiTime A, HanoiTime B)
    {
        // Seconds is set last, so the summed seconds carry into the summed Days and Years.
        return new HanoiTime { Years = A.Years + B.Years, Days = A.Days + B.Days, Seconds = A.Seconds + B.Seconds };
    }

    public void AddTime(HanoiTime addTime)
    {
        this.Years = this.Years + addTime.Years;
        this.Days = this.Days + addTime.Days;
        this.Seconds = this.Seconds + addTime.Seconds;
    }

    public void StringToTime(string strTime)
    {
        // Expects exactly three comma-separated integers; fewer parts or non-numeric text throws.
        string[] splitSeconds = strTime.Split(',');
        this.Years = System.Convert.ToInt32(splitSeconds[0]);
        this.Days = System.Convert.ToInt32(splitSeconds[1]);
        this.Seconds = System.Convert.ToInt32(splitSeconds[2]);
    }

    public string TimeToString()
    {
        return this.Years.ToString() + "," + this.Days.ToString() + "," + this.Seconds.ToString();
    }

}
