// Stand-in for Caliburn.Core (Caliburn 2), written from the project's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Caliburn.Core
{
	public class PropertyChangedBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged = delegate { };

		public virtual void NotifyOfPropertyChange(string propertyName)
		{
			PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
		{
			NotifyOfPropertyChange(((MemberExpression)property.Body).Member.Name);
		}

		public void Refresh()
		{
			NotifyOfPropertyChange(string.Empty);
		}
	}

	public interface IAssemblySource { }

	public static class Inflector
	{
		/// <summary>
		/// Gives the word back unchanged in this stub, unlike Caliburn's inflector, which turns an
		/// English plural into its singular.
		/// </summary>
		public static string MakeSingular(this string word) { return word; }
	}
}

namespace Caliburn.Core.Configuration
{
	public interface IModuleHook { }

	public interface IConfigurationBuilder
	{
		IModuleHook With { get; }
	}
}

namespace Caliburn.Core.InversionOfControl
{
	public interface IServiceLocator
	{
		T GetInstance<T>();
	}

	public abstract class ComponentRegistrationBase
	{
		public Type Service { get; set; }
	}

	public class Instance : ComponentRegistrationBase
	{
		public object Implementation { get; set; }
	}

	public class Singleton : ComponentRegistrationBase { }
}

namespace Caliburn.Core.Invocation
{
	public interface IMethodFactory { }
}

namespace Caliburn.Core.Validation
{
	public interface IError { }

	public interface IValidator
	{
		IEnumerable<IError> Validate(object instance);
		IEnumerable<IError> Validate(object instance, string propertyName);
		bool ShouldValidate(PropertyInfo property);
	}
}

namespace Caliburn.Core.Datastructures
{
	// Only imported by the callers; holds nothing they use.
	internal class Anchor { }
}
