/*
 * Extension method that returns the Persian name of a date's weekday, looked up in a dictionary
 * keyed by DayOfWeek.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Modules.Ticket.Blazor.Utilities;

public static class ConvertDate
{
    public static string GetDayOfWeekPersian(this DateTime datetime)
    {
        PersianCalendar persian = new PersianCalendar();

        // The map is rebuilt on every call and covers all seven DayOfWeek values, so the indexer
        // below cannot miss.
        Dictionary<DayOfWeek, string> EnglishToPersianCulter = new Dictionary<DayOfWeek, string>();

        EnglishToPersianCulter.Add(DayOfWeek.Sunday, "یکشنبه");//Sunday
        EnglishToPersianCulter.Add(DayOfWeek.Monday, "دوشنبه"); //Monday
        EnglishToPersianCulter.Add(DayOfWeek.Tuesday, "سه\u200Cشنبه");//Tuesday
        EnglishToPersianCulter.Add(DayOfWeek.Wednesday, "چهارشنبه");//Wednesday
        EnglishToPersianCulter.Add(DayOfWeek.Thursday, "پنج\u200Cشنبه");//Thursday
        EnglishToPersianCulter.Add(DayOfWeek.Friday, "جمعه");//Friday
        EnglishToPersianCulter.Add(DayOfWeek.Saturday, "شنبه");//Saturday

        // PersianCalendar.GetDayOfWeek gives the same DayOfWeek as datetime.DayOfWeek because the
        // weekday does not depend on the calendar, so any Friday maps to the Friday entry.
        var dayofweek = persian.GetDayOfWeek(datetime);

        return EnglishToPersianCulter[dayofweek];
    }
}
