/*
 * Converts between millisecond or second counts and clock-style text. Two methods render durations
 * as strings that switch to a day-prefixed form once a full day is reached, one splits
 * milliseconds into hours, minutes and seconds, and one parses hh:mm:ss.fff text back to
 * milliseconds. All of them use truncating integer division and share no state.
 */
using System;

namespace Zenvitor.WatermarkRemover
{
    public static class TimeHelper
    {
        public static void MillisecondToHourMinSec(long millisecond,
            out long hour, out long minute, out long second)
        {
            // Integer division drops the sub-second part, so 3,725,500 ms gives 3725 s, then hour
            // 1, minute 2, second 5; hours are not capped at 24.
            var totalSec = millisecond / 1000;
            hour = totalSec / 3600;
            minute = (totalSec - hour * 3600) / 60;
            second = totalSec - hour * 3600 - minute * 60;
        }

        public static string SecondToFormattedTime(long totoalSeconds, bool alwaysShowHour)
        {
            // Negative input yields an empty string rather than a signed time.
            if (totoalSeconds < 0)
            {
                return "";
            }
            else
            {
                long day = totoalSeconds / 86400;
                totoalSeconds = totoalSeconds - 86400 * day;
                long hour = totoalSeconds / 3600;
                long minute = (totoalSeconds - hour * 3600) / 60;
                long second = totoalSeconds - hour * 3600 - minute * 60;

                // Example: 90061 s gives day 1 with 3661 s left, so "1.01:01:01"; 125 s with
                // alwaysShowHour false falls through to "02:05".
                if (day > 0)
                {
                    return string.Format("{0}.{1:d2}:{2:d2}:{3:d2}", day, hour, minute, second);
                }
                else if (hour > 0 || alwaysShowHour)
                {
                    return string.Format("{0:d2}:{1:d2}:{2:d2}", hour, minute, second);
                }
                else
                {
                    return string.Format("{0:d2}:{1:d2}", minute, second);
                }
            }
        }

        /// <summary>
        /// 返回格式：00:00:00:000（时：分：秒：毫秒）
        /// </summary>
        /// <param name="totoalMills"></param>
        /// <param name="alwaysShowMillSecound">是否总是显示毫秒</param>
        /// <returns></returns>
        public static string MillSecondToFormattedTime(long totoalMills, bool alwaysShowMillSecound)
        {
            if (totoalMills < 0)
            {
                return "";
            }
            else
            {
                long totoalSeconds = totoalMills / 1000;  

                long day = totoalSeconds / 86400;
                totoalSeconds = totoalSeconds - 86400 * day;
                long hour = totoalSeconds / 3600;
                long minute = (totoalSeconds - hour * 3600) / 60;
                long second = totoalSeconds - hour * 3600 - minute * 60;

                // Only the non-day branches use this value; 3,723,045 ms gives 1 h 2 min 3 s and
                // 45 ms, shown as "01:02:03:045", with a colon before the three-digit
                // milliseconds.
                long millSecond = totoalMills - (second + hour * 3600 + minute * 60) * 1000;

                // The day form and the minutes:seconds form leave out milliseconds, so 65,400 ms
                // with the flag false prints "01:05".
                if (day > 0)
                {
                    return string.Format("{0}.{1:d2}:{2:d2}:{3:d2}", day, hour, minute, second);
                }
                else if (hour > 0 || alwaysShowMillSecound)
                {
                    return string.Format("{0:d2}:{1:d2}:{2:d2}:{3:d3}", hour, minute, second, millSecond);
                }
                else
                {
                    return string.Format("{0:d2}:{1:d2}", minute, second);
                }
            }
        }

        //将 00:00:00.000 格式的时间转换为总毫秒数
        public static long TimeConvert(string time)
        {
            long milisecLong=0;
            try
            {
                // Fewer than three colon-separated parts, null input or a non-numeric part throws,
                // and the catch below turns that into 0. Example: "01:02:03.250" gives 3,600,000 +
                // 120,000 + 3,000 + 250 = 3,723,250.
                string[] HMS = time.Split(':');
                long hour = 0;
                if (HMS[0] != null)
                    hour = long.Parse(HMS[0]);
                long minute = 0;
                if (HMS[1] != null)
                    minute = long.Parse(HMS[1]);
                long second = 0;
                if (HMS[2] != null)
                {
                    string[] secondStr = HMS[2].Split('.');
                    if (secondStr[0] != null)
                        second = long.Parse(secondStr[0]);
                    if (secondStr.Length > 1)
                        //毫秒
                        milisecLong = long.Parse(secondStr[1]);

                }
                //总的毫秒数
                milisecLong = hour * 3600 * 1000 + minute * 60 * 1000 + second * 1000 + milisecLong;
            }
            catch
            {
                milisecLong = 0;
            }
            return milisecLong;
        }
    }


}
