using System;
using System.IO;
using Revisal.Entities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Revisal.Tests
{
    /// <summary>
    /// An employer folder made the way ISettings.InregistreazaAngajator makes it: the template copied, then opened.
    /// NhConfiguration holds one database at a time, so the tests run one after another.
    /// </summary>
    public static class TestDatabase
    {
        public static string NewEmployerFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "revisal-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            NhConfiguration.Copy(AppDomain.CurrentDomain.BaseDirectory, folder);
            NhConfiguration.Initialize(folder);
            return folder;
        }
    }
}
