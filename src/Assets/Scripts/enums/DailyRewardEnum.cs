/*
 * Daily reward slots Day1 to Day5, followed by Nope at value 5.
 */
using UnityEngine;

public enum DailyRewardEnum
{
    Day1,Day2,Day3,Day4,Day5,Nope
}
