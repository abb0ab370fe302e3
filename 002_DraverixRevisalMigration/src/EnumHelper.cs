using System;
using Revisal.Entities;
using static Draverix.Revisal.Migration.Revisal206;

namespace Draverix.Revisal.Migration
{
    public static class EnumHelper
    {
        //facem cast la valoarea enumularii de origine la tipul de destinatie
        public static TOut MapToEnum<TIn, TOut>(TIn value)
            where TIn : struct
        {
            var tOut = value.ToString();
            var result = (TOut)Enum.Parse(typeof(TOut), tOut);
            return result;
        }
    }
}
