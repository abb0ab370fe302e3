/*
 * Exception types that stop a migration run: a source whose version parameters don't match the
 * expected ones, an employer with no entity to save, and an employer left without an entity after
 * the invalid-data handler answered. Both employer exceptions carry its name and identifier, so
 * the caller can report which employer stopped the import.
 */
using System;

namespace Draverix.Revisal.Migration
{
    public class InvalidVersionException : ApplicationException
    {
        public InvalidVersionException(string message) : base(message)
        {
        }

        /// <summary>
        /// ExpectedVersion and FoundVersion are set only through this constructor; the one-argument
        /// constructor leaves both null.
        /// </summary>
        public InvalidVersionException(string message, Parameters currentversionInfo, Parameters foundversioninfo)
            : base(message)
        {
            ExpectedVersion = currentversionInfo;
            FoundVersion = foundversioninfo;
        }

        public Parameters ExpectedVersion { get; private set; }

        public Parameters FoundVersion { get; private set; }
    }

    public class InvalidAngajatorException : ApplicationException
    {
        public string Denumire { get; private set; }
        public string Identificator { get; private set; }

        public InvalidAngajatorException(string message, string denumire, string identificator)
            : base(message)
        {
            Denumire = denumire;
            Identificator = identificator;
        }
    }

    public class AngajatorSkippedException : ApplicationException
    {
        public string Denumire { get; private set; }
        public string Identificator { get; private set; }

        public AngajatorSkippedException(string message, string denumire, string identificator)
            : base(message)
        {
            Denumire = denumire;
            Identificator = identificator;
        }
    }
}
