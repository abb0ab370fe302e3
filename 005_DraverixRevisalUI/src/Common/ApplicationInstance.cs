/*
 * Reports whether this process is the first running instance by creating a named mutex. The static
 * field keeps the mutex referenced for the life of the process.
 */
using System;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Draverix.Revisal.UI.Common
{
    public static class ApplicationInstance
    {
        static Mutex mutex;

        public static bool Start<T>()
        {
            return Start(typeof(T).FullName);
        }

        public static bool Start(string name)
        {
            // Start may be called only once per process, and a second call throws.
            if (mutex != null)
                throw new InvalidOperationException("Start was already called.");

            bool firstInstance;
            // The "Global\" prefix puts the name in the machine-wide namespace, so other sessions
            // see it too; firstInstance is true only when this call created the mutex.
            mutex = new Mutex(false, "Global\\" + name, out firstInstance, AnyoneCanSynchronize());
            return firstInstance;
        }

        static MutexSecurity AnyoneCanSynchronize()
        {
            MutexSecurity mutexSecurity = new MutexSecurity();
            SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            // Grants the Everyone SID synchronize and modify rights so processes under other
            // accounts can open the same mutex.
            mutexSecurity.SetAccessRule(new MutexAccessRule(everyone, MutexRights.Synchronize | MutexRights.Modify, AccessControlType.Allow));
            return mutexSecurity;
        }
    }
}
