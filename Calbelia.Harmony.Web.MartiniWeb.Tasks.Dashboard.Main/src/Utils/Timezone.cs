/*
 * Maps time-zone display strings to integer codes from 0 to 99. The map is filled once, in the
 * static constructor, on first use of the class. Lookups must match a key exactly, because the
 * default string comparer is ordinal and case-sensitive. The offsets in parentheses are only text
 * and are never parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils
{
    public static class Timezone
    {
        /// <summary>
        /// A public mutable field, so any caller can add or remove entries. The indexer throws
        /// KeyNotFoundException for an unlisted string, while TryGetValue returns false instead.
        /// </summary>
        public static Dictionary<String, int> dictionary = new Dictionary<string,int>();

        /// <summary>
        /// Add throws ArgumentException on a duplicate key. Inside a static constructor that
        /// surfaces as a TypeInitializationException on any use of the class, so every key must
        /// stay unique.
        /// </summary>
        static Timezone()
        {
            // The fallback entry, with code 0.
            dictionary.Add("Unknown", 0);
            // Codes are literals that rise by one per line in offset order. For example,
            // "(UTC-05:00) Eastern Time (US & Canada)" is 16. The dictionary does not check that
            // values are unique, so a new entry must take an unused code or a reverse lookup
            // becomes ambiguous.
            dictionary.Add("(UTC-12:00) International Date Line West", 1);
            dictionary.Add("(UTC-11:00) Coordinated Universal Time-11", 2);
            dictionary.Add("(UTC-11:00) Samoa", 3);
            dictionary.Add("(UTC-10:00) Hawaii", 4);
            dictionary.Add("(UTC-09:00) Alaska", 5);
            dictionary.Add("(UTC-08:00) Baja California", 6);
            dictionary.Add("(UTC-08:00) Pacific Time (US & Canada)", 7);
            dictionary.Add("(UTC-07:00) Arizona", 8);
            dictionary.Add("(UTC-07:00) Chihuahua, La Paz, Mazatlan", 9);
            dictionary.Add("(UTC-07:00) Mountain Time (US & Canada)", 10);
            dictionary.Add("(UTC-06:00) Central America", 11);
            dictionary.Add("(UTC-06:00) Central Time (US & Canada)", 12);
            dictionary.Add("(UTC-06:00) Guadalajara, Mexico City, Monterrey", 13);
            dictionary.Add("(UTC-06:00) Saskatchewan", 14);
            dictionary.Add("(UTC-05:00) Bogota, Lima, Quito", 15);
            dictionary.Add("(UTC-05:00) Eastern Time (US & Canada)", 16);
            dictionary.Add("(UTC-05:00) Indiana (East)", 17);
            // Half-hour offsets are written as "-04:30". Ordering by offset exists only in how the
            // lines are written, not in any code.
            dictionary.Add("(UTC-04:30) Caracas", 18);
            dictionary.Add("(UTC-04:00) Asuncion", 19);
            dictionary.Add("(UTC-04:00) Atlantic Time (Canada)", 20);
            dictionary.Add("(UTC-04:00) Cuiaba", 21);
            dictionary.Add("(UTC-04:00) Georgetown, La Paz, Manaus, San Juan", 22);
            dictionary.Add("(UTC-04:00) Santiago", 23);
            dictionary.Add("(UTC-03:30) Newfoundland", 24);
            dictionary.Add("(UTC-03:00) Brasilia", 25);
            dictionary.Add("(UTC-03:00) Buenos Aires", 26);
            dictionary.Add("(UTC-03:00) Cayenne, Fortaleza", 27);
            dictionary.Add("(UTC-03:00) Greenland", 28);
            dictionary.Add("(UTC-03:00) Montevideo", 29);
            dictionary.Add("(UTC-02:00) Coordinated Universal Time-02", 30);
            dictionary.Add("(UTC-02:00) Mid-Atlantic", 31);
            dictionary.Add("(UTC-01:00) Azores", 32);
            dictionary.Add("(UTC-01:00) Cape Verde Is", 33);
            // Zero-offset entries are written "(UTC)" with no "+00:00". Code that builds a key
            // from an offset must produce this exact form to match.
            dictionary.Add("(UTC) Casablanca", 34);
            dictionary.Add("(UTC) Coordinated Universal Time", 35);
            dictionary.Add("(UTC) Dublin, Edinburgh, Lisbon, London", 36);
            dictionary.Add("(UTC) Monrovia, Reykjavik", 37);
            dictionary.Add("(UTC+01:00) Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna", 38);
            dictionary.Add("(UTC+01:00) Belgrade, Bratislava, Budapest, Ljubljana, Prague", 39);
            dictionary.Add("(UTC+01:00) Brussels, Copenhagen, Madrid, Paris", 40);
            dictionary.Add("(UTC+01:00) Sarajevo, Skopje, Warsaw, Zagreb", 41);
            dictionary.Add("(UTC+01:00) West Central Africa", 42);
            dictionary.Add("(UTC+01:00) Windhoek", 43);
            dictionary.Add("(UTC+02:00) Amman", 44);
            dictionary.Add("(UTC+02:00) Athens, Bucharest", 45);
            dictionary.Add("(UTC+02:00) Beirut", 46);
            dictionary.Add("(UTC+02:00) Cairo", 47);
            dictionary.Add("(UTC+02:00) Damascus", 48);
            dictionary.Add("(UTC+02:00) Harare, Pretoria", 49);
            dictionary.Add("(UTC+02:00) Helsinki, Kyiv, Riga, Sofia, Tallin, Vilnius", 50);
            dictionary.Add("(UTC+02:00) Istanbul", 51);
            dictionary.Add("(UTC+02:00) Jerusalem", 52);
            dictionary.Add("(UTC+02:00) Minsk", 53);
            dictionary.Add("(UTC+03:00) Baghdad", 54);
            dictionary.Add("(UTC+03:00) Kaliningrad", 55);
            dictionary.Add("(UTC+03:00) Kuwait, Riyadh", 56);
            dictionary.Add("(UTC+03:00) Nairobi", 57);
            dictionary.Add("(UTC+03:30) Tehran", 58);
            dictionary.Add("(UTC+04:00) Abu Dhabi, Muscat", 59);
            dictionary.Add("(UTC+04:00) Baku", 60);
            dictionary.Add("(UTC+04:00) Moscow, St. Petersburg, Volgograd", 61);
            dictionary.Add("(UTC+04:00) Port Louis", 62);
            dictionary.Add("(UTC+04:00) Tbilisi", 63);
            dictionary.Add("(UTC+04:00) Yerevan", 64);
            dictionary.Add("(UTC+04:30) Kabul", 65);
            dictionary.Add("(UTC+05:00) Islamabad, Karachi", 66);
            dictionary.Add("(UTC+05:00) Tashkent", 67);
            dictionary.Add("(UTC+05:30) Chennai, Kolkata, Mumbai, New Delhi", 68);
            dictionary.Add("(UTC+05:30) Sri Jayawardenepura", 69);
            dictionary.Add("(UTC+05:45) Kathmandu", 70);
            dictionary.Add("(UTC+06:00) Astana", 71);
            dictionary.Add("(UTC+06:00) Dhaka", 72);
            dictionary.Add("(UTC+06:00) Ekaterinburg", 73);
            dictionary.Add("(UTC+06:30) Yangon (Rangoon)", 74);
            dictionary.Add("(UTC+07:00) Bangkok, Hanoi, Jakarta", 75);
            dictionary.Add("(UTC+07:00) Novosibirsk", 76);
            dictionary.Add("(UTC+08:00) Beijing, Chongqing, Hong Kong, Urumqi", 77);
            dictionary.Add("(UTC+08:00) Krasnoyarsk", 78);
            dictionary.Add("(UTC+08:00) Kuala Lumpur, Singapore", 79);
            dictionary.Add("(UTC+08:00) Perth", 80);
            dictionary.Add("(UTC+08:00) Taipei", 81);
            dictionary.Add("(UTC+08:00) Ulaanbaatar", 82);
            dictionary.Add("(UTC+09:00) Irkutsk", 83);
            dictionary.Add("(UTC+09:00) Osaka, Sapporo, Tokyo", 84);
            dictionary.Add("(UTC+09:00) Seoul", 85);
            dictionary.Add("(UTC+09:30) Adelaide", 86);
            dictionary.Add("(UTC+09:30) Darwin", 87);
            dictionary.Add("(UTC+10:00) Brisbane", 88);
            dictionary.Add("(UTC+10:00) Canberra, Melbourne, Sydney", 89);
            dictionary.Add("(UTC+10:00) Guam, Port Moresby", 90);
            dictionary.Add("(UTC+10:00) Hobart", 91);
            dictionary.Add("(UTC+10:00) Yakutsk", 92);
            dictionary.Add("(UTC+11:00) Solomon Is., New Caledonia", 93);
            dictionary.Add("(UTC+11:00) Vladivostok", 94);
            dictionary.Add("(UTC+12:00) Auckland, Wellington", 95);
            dictionary.Add("(UTC+12:00) Coordinated Universal Time+12", 96);
            dictionary.Add("(UTC+12:00) Fiji", 97);
            dictionary.Add("(UTC+12:00) Magadan", 98);
            // The last entry has the highest code, 99, giving 100 entries in total with codes 0
            // through 99.
            dictionary.Add("(UTC+13:00) Nukualofa", 99);
        }
    }
}
