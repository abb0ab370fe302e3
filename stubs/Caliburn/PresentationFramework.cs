// Stand-in for Caliburn.PresentationFramework (Caliburn 2), written from the project's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using Caliburn.Core;
using Caliburn.Core.Configuration;
using Caliburn.Core.InversionOfControl;
using Caliburn.Core.Invocation;
using Caliburn.PresentationFramework.Actions;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Conventions;
using Caliburn.PresentationFramework.RoutedMessaging;
using Caliburn.PresentationFramework.ViewModels;
using Caliburn.PresentationFramework.Views;
using Caliburn.ShellFramework.Questions;

namespace Caliburn.PresentationFramework
{
	public class BindableCollection<T> : ObservableCollection<T>
	{
		public void AddRange(IEnumerable<T> items)
		{
			foreach (var item in items)
				Add(item);
		}
	}

	public class PresentationFrameworkConfiguration
	{
		public PresentationFrameworkConfiguration RegisterAllItemsWithSubjects() { return this; }

		public PresentationFrameworkConfiguration Using<TImplementation, TRegistration>(Action<IPresentationFrameworkServicesDescription> service)
			where TRegistration : ComponentRegistrationBase
		{
			return this;
		}
	}

	public interface IPresentationFrameworkServicesDescription
	{
		void ConventionManager<T>() where T : IConventionManager;
	}

	public static class PresentationFrameworkModuleExtensions
	{
		public static PresentationFrameworkConfiguration PresentationFramework(this IModuleHook hook) { return new PresentationFrameworkConfiguration(); }
	}
}

namespace Caliburn.PresentationFramework.ApplicationModel
{
	public class Bootstrapper<TRootModel>
	{
		public IServiceLocator Container { get; private set; }

		/// <summary>
		/// This stub never calls these hooks or sets Container, unlike Caliburn's bootstrapper,
		/// which builds the container, configures it and prepares the application at startup.
		/// </summary>
		protected virtual IServiceLocator CreateContainer() { return null; }
		protected virtual void Configure(IConfigurationBuilder builder) { }
		protected virtual void PrepareApplication() { }
	}

	public interface IHaveDisplayName
	{
		string DisplayName { get; set; }
	}

	public interface IHandle<TMessage>
	{
		void Handle(TMessage message);
	}

	public interface IEventAggregator
	{
		void Publish<TMessage>(TMessage message);
		void Subscribe(object instance);
		void Unsubscribe(object instance);
	}

	public interface IWindowManager
	{
		void Show(object rootModel);
		void ShowDialog(object rootModel);
		void ShowMessageBox(string message, string title = "Info", Action<Answer> handleResult = null, params Answer[] possibleAnswers);
	}
}

namespace Caliburn.PresentationFramework.Screens
{
	public class ActivationEventArgs : EventArgs { }

	public class DeactivationEventArgs : EventArgs { }

	public interface IScreen : IHaveDisplayName, INotifyPropertyChangedEx
	{
		event EventHandler<ActivationEventArgs> Activated;
		event EventHandler<DeactivationEventArgs> Deactivated;
		void TryClose();
	}

	public interface INotifyPropertyChangedEx : System.ComponentModel.INotifyPropertyChanged
	{
		void Refresh();
	}

	public class Screen : PropertyChangedBase, IScreen
	{
		private string displayName;

		public virtual string DisplayName
		{
			get { return displayName; }
			set { displayName = value; NotifyOfPropertyChange("DisplayName"); }
		}

		public bool IsActive { get; private set; }

		public event EventHandler<ActivationEventArgs> Activated = delegate { };
		public event EventHandler<DeactivationEventArgs> Deactivated = delegate { };

		protected virtual void OnInitialize() { }
		protected virtual void OnActivate() { }
		protected virtual void OnDeactivate(bool close) { }
		protected virtual void OnViewLoaded(object view) { }

		public virtual void AttachView(object view, object context) { }
		/// <summary>
		/// Views are not kept here, so GetView always gives null, unlike Caliburn's Screen, which
		/// returns the view attached for that context.
		/// </summary>
		public virtual object GetView(object context) { return null; }

		public virtual void CanClose(Action<bool> callback) { callback(true); }
		/// <summary>
		/// Empty in this stub; Caliburn's Screen asks its parent or its window to close it.
		/// </summary>
		public virtual void TryClose() { }
		public virtual void TryClose(bool? dialogResult) { }
	}

	public static class ScreenExtensions
	{
		/// <summary>
		/// Both do nothing in this stub; in Caliburn they tie the child's activation and
		/// deactivation to the parent's.
		/// </summary>
		public static void ActivateWith(this IScreen child, IScreen parent) { }
		public static void DeactivateWith(this IScreen child, IScreen parent) { }
	}

	public class Conductor<T> : Screen where T : class
	{
		public T ActiveItem { get; set; }

		/// <summary>
		/// Only sets ActiveItem here, without deactivating the old item, activating the new one or
		/// adding it to Items as Caliburn's conductors do.
		/// </summary>
		public virtual void ActivateItem(T item)
		{
			ActiveItem = item;
		}

		public static class Collection
		{
			public class OneActive : Conductor<T>
			{
				public BindableCollection<T> Items { get; } = new BindableCollection<T>();
			}

			public class AllActive : Conductor<T>
			{
				public BindableCollection<T> Items { get; } = new BindableCollection<T>();
			}
		}
	}
}

namespace Caliburn.PresentationFramework.Views
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ViewAttribute : Attribute
	{
		public ViewAttribute(Type key) { }
	}

	public interface IViewApplicable { }
}

namespace Caliburn.PresentationFramework.ViewModels
{
	public interface IViewModelDescription
	{
		IEnumerable<IAction> Actions { get; }
		IEnumerable<PropertyInfo> Properties { get; }
	}
}

namespace Caliburn.PresentationFramework.Actions
{
	public interface IAction { }
}

namespace Caliburn.PresentationFramework.Conventions
{
	public interface IElementConvention { }

	public class DefaultElementConvention<T> : IElementConvention
	{
		public DefaultElementConvention(string eventName, DependencyProperty bindableProperty, Action<T, object> setter, Func<T, object> getter) { }
	}

	public interface IConventionManager
	{
		void AddElementConvention(IElementConvention convention);
		IValueConverter GetValueConverter(DependencyProperty dependencyProperty, Type type);
	}

	public class DefaultConventionManager : IConventionManager
	{
		public DefaultConventionManager(IMethodFactory methodFactory) { }

		public void AddElementConvention(IElementConvention convention) { }
		public IValueConverter GetValueConverter(DependencyProperty dependencyProperty, Type type) { return null; }

		public void AddConverterConvention(DependencyProperty dependencyProperty, Type type, IValueConverter converter) { }
		public void AddViewConventions(IViewConventionCategory category) { }

		protected virtual void SetupDefaultConverterConventions() { }
		protected virtual void SetupDefaultViewConventions() { }
	}

	public interface IViewConventionCategory { }

	public interface IViewConvention<T> { }

	public class ViewConventionCategory<T> : IViewConventionCategory
	{
		public ViewConventionCategory(Func<IViewModelDescription, IEnumerable<T>> selector) { }

		public void AddConvention(IViewConvention<T> convention) { }
	}

	public class ElementDescription
	{
		public string Name { get; set; }
		public Type Type { get; set; }
	}

	public class ApplicableBinding : IViewApplicable
	{
		public ApplicableBinding(ElementDescription element, DependencyProperty dependencyProperty, string path, BindingMode mode, bool validate, bool checkTemplate, IValueConverter converter) { }
	}

	public abstract class ViewConventionBase<T> : IViewConvention<T>
	{
		public abstract IViewApplicable TryCreateApplication(IConventionManager conventionManager, IViewModelDescription description, ElementDescription element, T target);

		protected static string DeterminePropertyPath(string elementName) { return elementName; }

		protected static PropertyInfo GetBoundProperty(PropertyInfo property, string path, out string correctedPath)
		{
			correctedPath = path;
			return property;
		}

		protected static bool TryGetByPattern(PropertyInfo property, string path, out string correctedPath, out PropertyInfo found,
			Func<string, string> getBaseName, Func<PropertyInfo, string, bool> isMatch)
		{
			correctedPath = null;
			found = null;
			return false;
		}
	}

	public class DefaultActionConvention : IViewConvention<IAction> { }
	public class DefaultBindingConvention : IViewConvention<PropertyInfo> { }
	public class ItemsControlBindingConvention : IViewConvention<PropertyInfo> { }
	public class SubActionConvention : IViewConvention<PropertyInfo> { }
}

namespace Caliburn.PresentationFramework.RoutedMessaging
{
	public static class Message
	{
		/// <summary>
		/// Ignores the text in this stub, whereas Caliburn parses it into messages attached to the
		/// element.
		/// </summary>
		public static void SetAttach(DependencyObject d, string attachText) { }
	}

	public interface IRoutedMessage { }

	public interface IInteractionNode
	{
		DependencyObject UIElement { get; }
	}

	public class ResultExecutionContext { }

	public class ResultCompletionEventArgs : EventArgs
	{
		public Exception Error { get; set; }
		public bool WasCancelled { get; set; }
	}

	public interface IResult
	{
		void Execute(ResultExecutionContext context);
		event EventHandler<ResultCompletionEventArgs> Completed;
	}

	public class SequentialResult : IResult
	{
		public SequentialResult(IEnumerator<IResult> enumerator) { }

		public event EventHandler<ResultCompletionEventArgs> Completed = delegate { };

		/// <summary>
		/// Runs nothing and never raises Completed in this stub, unlike Caliburn, which executes
		/// each result in turn.
		/// </summary>
		public void Execute(ResultExecutionContext context) { }
	}
}

namespace Caliburn.PresentationFramework.Filters
{
	public interface IPreProcessor
	{
		int Priority { get; }
		bool AffectsTriggers { get; }
		bool Execute(IRoutedMessage message, IInteractionNode handlingNode, object[] parameters);
	}
}

namespace Caliburn.PresentationFramework.DataBinding
{
	// Only imported by the callers; holds nothing they use.
	internal class Anchor { }
}

namespace Caliburn.PresentationFramework.Commands
{
	internal class Anchor { }
}
