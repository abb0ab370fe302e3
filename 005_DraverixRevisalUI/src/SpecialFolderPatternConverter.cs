/*
 * log4net pattern converter that writes the path of the Environment.SpecialFolder named by its
 * Option. The name is parsed case-insensitively, and an unknown name makes Enum.Parse throw.
 */
using System;
using System.IO;
using log4net.Util;

namespace Draverix.Revisal.UI
{
    public class SpecialFolderPatternConverter : PatternConverter
    {
        protected override void Convert(TextWriter writer, object state)
        {
            var specialFolder = (Environment.SpecialFolder)Enum.Parse(typeof(Environment.SpecialFolder), Option, true );
            writer.Write(Environment.GetFolderPath(specialFolder));
        }
    }
}
