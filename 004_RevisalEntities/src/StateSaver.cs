/*
 * Persists one object per type to a BinaryFormatter file in the user's application data folder and
 * reads it back. The name is the type name plus an optional suffix, which can be widened with the
 * config file name and a base-directory hash so separate installs keep separate files. Save and
 * Load write failures to Trace instead of throwing, and a failed Load returns default(T).
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Diagnostics;

namespace Revisal.Entities
{
	public static class StateSaver
	{
		/// <summary>
		/// Example: suffix "x" with configuration file "App.exe.config" gives "x_App.exe_" followed
		/// by the hash of the base directory string.
		/// </summary>
		public static string SuggestApplicationSufix(string sufix)
		{
			return string.Format("{0}_{1}_{2}", 
				sufix, 
				Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile),
				AppDomain.CurrentDomain.BaseDirectory.GetHashCode());
		}
		
		public static void Save<T>(T state)
		{
			Save(state, string.Empty);
		}
		
		public static void Save<T>(T state, string sufix)
		{
			Save(state, sufix, false);
		}
		
		public static void Save<T>(T state, string sufix, bool perApplicationDomain)
		{
			try
			{
				var formatter = new BinaryFormatter();
				// FileMode.Create overwrites any earlier file for the same type and suffix.
				using (var stream = new FileStream(GetFileName<T>(sufix, perApplicationDomain), FileMode.Create))
				{
					formatter.Serialize(stream, state);
				}
			}
			catch (Exception ex)
			{
				TraceError<T>(ex);
			}
		}

		private static void TraceError<T>(Exception ex)
		{
			Trace.WriteLine(ex);
		}

		public static string GetFileName<T>(string sufix)
		{
			return GetFileName<T>(sufix, false);
		}
		
		public static string GetFileName<T>(string sufix, bool perApplicationDomain)
		{
			if (perApplicationDomain)
				sufix = SuggestApplicationSufix(sufix);
			
			var typeName = typeof(T).FullName;
			// A generic type's FullName embeds each argument's assembly-qualified name; removing
			// every argument's assembly name from the shared builder leaves, for example,
			// List`1[[Ns.Foo, ]], and Last returns the builder after all replacements.
			if (typeof(T).IsGenericType)
			{
				var sb = new StringBuilder(typeName);
				typeName = typeof(T).GetGenericArguments()
					.Select(type => sb.Replace(type.Assembly.FullName, string.Empty)).Last().ToString();
			}
			
			return string.Format("{0}\\{1}{2}.bin", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), typeName, sufix);
		}
		
		public static T Load<T>()
		{
			return Load<T>(f => true);
		}
		
		public static T Load<T>(Func<FileInfo, bool> fileValidator)
		{
			return Load<T>(fileValidator, string.Empty);
		}

		public static T Load<T>(Func<FileInfo, bool> fileValidator, string sufix)
		{
			return Load<T>(fileValidator, sufix, false);
		}
		
		public static T Load<T>(Func<FileInfo, bool> fileValidator, string sufix, bool perApplicationDomain)
		{
			try
			{
				var fileName = GetFileName<T>(sufix, perApplicationDomain);
				var fileInfo = new FileInfo(fileName);
				// The validator sees the FileInfo before any existence check; a missing file then
				// fails when FileStream opens it, and Load returns default(T).
				if (!fileValidator(fileInfo))
					return default(T);
				
				var formatter = new BinaryFormatter();
				using (var stream = new FileStream(fileName, FileMode.Open))
				{
					return (T)formatter.Deserialize(stream);
				}
			}
			catch (Exception ex)
			{
				TraceError<T>(ex);
				return default(T);
			}
		}
	}
}
