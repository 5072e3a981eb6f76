/*
 * Decides whether a new daily challenge may start and how long until the next one.
 * validateDailyChallange seeds any missing PlayerPrefs keys with 0. When a new day has come, it
 * records the current hour and day and puts daily mode on. It then works out remainingTime in hours
 * from the stored hour.
 */
using System;
using UnityEngine;

public class DailyChallengeTimer : MonoBehaviour {

    public static DailyChallengeTimer mee;
    int dailyTime;
    int  remainingTime = 23;
    int  remainingMinutes = 60;
    int  remainingDay = 1;

    // Use this for initialization
    void Start () {
        mee = this;
        validateDailyChallange();
    }

    public void validateDailyChallange() {

            if (!PlayerPrefs.HasKey("dailyTime"))
            {
                PlayerPrefs.SetInt("dailyTime", 0);
            }
            if (!PlayerPrefs.HasKey("dailyDay"))
            {
                PlayerPrefs.SetInt("dailyDay", 0);
            }
            if (!PlayerPrefs.HasKey("dailyMinute"))
            {
                PlayerPrefs.SetInt("dailyMinute", 0);
            }
            dailyTime = PlayerPrefs.GetInt("dailyTime");
            int pLayedDay = PlayerPrefs.GetInt("dailyDay");

            Debug.Log("dailyTimePRef"+ dailyTime+ "dailyTime" + DateTime.Now.Hour);
            Debug.Log("dailyDayPRef" + pLayedDay + "dailyDay" + DateTime.Now.Day);
            // A different day counts here only once the current hour reaches the stored hour;
            // otherwise the next branch accepts a gap of more than one day.
            if (DateTime.Now.Day != pLayedDay && DateTime.Now.Hour >= dailyTime)
            {
                    PlayerPrefs.SetInt("dailyTime", DateTime.Now.Hour);
                    Debug.Log("You Can play it");
                    Menu.Isdialymode = true;
                    PlayerPrefs.SetInt("dailyDay", DateTime.Now.Day);
                    PlayerPrefs.SetInt("dailyMinute", DateTime.Now.Minute);
            }
            else if (DateTime.Now.Day > (pLayedDay + 1))
            {
                PlayerPrefs.SetInt("dailyTime", DateTime.Now.Hour);
                Debug.Log("You Can play it day is more");
                Menu.Isdialymode = true;
                PlayerPrefs.SetInt("dailyDay", DateTime.Now.Day);
                PlayerPrefs.SetInt("dailyMinute", DateTime.Now.Minute);
            }
            else
            {
                Debug.Log("No you cant");
            }

            int currentHour = DateTime.Now.Hour;
            if (currentHour == 0)
                currentHour = 24;
            dailyTime = PlayerPrefs.GetInt("dailyTime");
            // A stored hour of 0 is treated as 24, so midnight compares as the end of the day.
            if (dailyTime == 0)
                dailyTime = 24;
            if (dailyTime <= DateTime.Now.Hour)
            {
            // A stored hour of 15 at hour 17 gives 24 - 2 - 1 = 21.
            remainingTime = 24 - (DateTime.Now.Hour - dailyTime)-1;
            Debug.Log("a");
            }
            else
            {
                // A stored hour of 20 at hour 17 gives 20 - 17 - 1 = 2, and a stored 0 read as 24
                // at hour 10 gives 13.
                remainingTime = dailyTime- DateTime.Now.Hour-1;
            Debug.Log("b");
            }
            Debug.Log("remainingTime"+remainingTime+" dailyTime"+dailyTime+" curretHour"+currentHour);
            
            remainingMinutes = PlayerPrefs.GetInt("dailyMinute") - DateTime.Now.Minute;

            // Both differences can come out negative, and nothing clamps them.
            remainingDay = PlayerPrefs.GetInt("dailyDay") - DateTime.Now.Day;
            Debug.Log(" remaining minutes :: " + remainingMinutes);
    }
}
