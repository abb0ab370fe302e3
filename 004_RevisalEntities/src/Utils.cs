using System;
using System.Linq;

namespace Revisal.Entities
{
    public static class Utils
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static string Reverse(string value)
        {
            return new string(value.Reverse().ToArray());
        }
    }
}
