/*
 * Builds the application's MEF-backed service locator once and configures the Caliburn framework
 * around it. CreateContainer hands out the single lazily built locator. Its catalog holds this
 * assembly, plus the Plugins folder when the import setting is on and the plugin assembly is
 * present there. After the adapter is made, NHibernate session helpers and the mediator are
 * registered on it as fixed instances. Configure sets up the presentation and shell frameworks
 * with a custom convention manager, and PrepareApplication then adds binding conventions for
 * Telerik grid, date picker, masked text box and tree view item controls.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Caliburn.Core;
using Caliburn.Core.Configuration;
using Caliburn.Core.InversionOfControl;
using Caliburn.Core.Validation;
using Caliburn.MEF;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.ShellFramework;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Data.DataForm;
using Telerik.Windows.Controls.GridView;
using Caliburn.PresentationFramework.Conventions;
using Caliburn.PresentationFramework.Screens;
using System.Windows;
using Telerik.Windows.Controls.TreeView;
using System.ComponentModel;
using System.Collections.Generic;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;
using Caliburn.PresentationFramework;
using Draverix.Revisal.Common;

namespace Draverix.Revisal.UI
{
    public class AppBootstrapper : Bootstrapper<MainViewModel>
    {
        /// <summary>
        /// The field is static, so every bootstrapper shares one locator. Lazy's default
        /// thread-safe mode runs CreateContainerCore at most once, and an exception it throws is
        /// cached and rethrown on each later access.
        /// </summary>
        public static readonly Lazy<IServiceLocator> ServiceLocator = new Lazy<IServiceLocator>(CreateContainerCore);

        protected override IServiceLocator CreateContainer()
        {
            return ServiceLocator.Value;
        }

        private static IServiceLocator CreateContainerCore()
        {
            var catalog = new AggregateCatalog();

            catalog.Catalogs.Add(new AssemblyCatalog(typeof(AppBootstrapper).Assembly));

            // The && short-circuits, so the file check runs only when the setting is on, and
            // command handlers are registered only together with the plugin catalog.
            if (CurrentSettings.Instance.HasImportExcel && AssemblyExists("Draverix.Revisal.ImportExcel", "dll", "Plugins"))
            {
                catalog.Catalogs.Add(new DirectoryCatalog("Plugins"));
                NhConfiguration.RegisterCommandHandlers();
            }

            var transientContainer = new TransientCompositionContainer(catalog);

            var initializer = new MEFAdapter(transientContainer);

            initializer.GetInstance<IAssemblySource>();
            RegisterSessionHelper(initializer);

            return initializer;

        }

        /// <summary>
        /// Looks for folder/name.extension beside the executing assembly: name "Foo", extension
        /// "dll" and folder "Plugins" give &lt;assembly dir&gt;\Plugins\Foo.dll. A null or empty
        /// name returns false without touching the disk.
        /// </summary>
        private static bool AssemblyExists(string assemblyName, string assemblyExtension, string folder)
        {
            if (string.IsNullOrEmpty(assemblyName))
            {
                return false;
            }
            var directoryInfo = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string pathFolder = System.IO.Path.Combine(directoryInfo.Directory.FullName, folder);
            string path = System.IO.Path.Combine(pathFolder, string.Format("{0}.{1}", assemblyName, assemblyExtension));
            return System.IO.File.Exists(path);
        }

        /// <summary>
        /// NoInlining keeps this body out of CreateContainerCore, so the JIT resolves the
        /// NHibernate types it names only when this method first runs. Each registration calls
        /// GetCurrentSessionHelper on its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void RegisterSessionHelper(MEFAdapter adapter)
        {
            adapter.Register(new Instance
            {
                Service = typeof(NHibernate.Context.ICurrentSessionContext),
                Implementation = NhConfiguration.GetCurrentSessionHelper()
            });

            adapter.Register(new Instance
            {
                Service = typeof(ICloseCurrentSession),
                Implementation = NhConfiguration.GetCurrentSessionHelper()
            });

            adapter.Register(new Instance
            {
                Service = typeof(IMediator),
                Implementation = NhConfiguration.Mediator
            });
        }

        protected override void Configure(IConfigurationBuilder builder)
        {
            base.Configure(builder);

            // Base configuration runs first, then the custom convention manager is registered with
            // singleton lifetime.
            builder.With.PresentationFramework().RegisterAllItemsWithSubjects().Using<CustomConventionManager, Singleton>(x => x.ConventionManager<CustomConventionManager>());
            builder.With.ShellFramework();
        }

        protected override void PrepareApplication()
        {
            base.PrepareApplication();

            // Runs after the base preparation because the conventions are added to the convention
            // manager taken from Container.
            CustomizeConventions();
        }

        private void CustomizeConventions()
        {
            var conventionManager = Container.GetInstance<IConventionManager>();
            // For the grid, a selection change is the trigger and ItemsSource is the bound
            // property. The value passed on is SelectedItems unless SelectionMode is Single:
            // Extended gives SelectedItems, while Single gives SelectedItem.
            conventionManager.AddElementConvention(new DefaultElementConvention<GridViewDataControl>(
                                                       "SelectionChanged",
                                                       Telerik.Windows.Controls.DataControl.ItemsSourceProperty,
                                                       (g, o) => g.ItemsSource = o,
                                                       g => g.SelectionMode != System.Windows.Controls.SelectionMode.Single
                                                                ? (object)g.SelectedItems
                                                                : (object)g.SelectedItem));

            // A null reaching the setter clears the picker; the getter may return null when no
            // date is picked.
            conventionManager.AddElementConvention(new DefaultElementConvention<RadDatePicker>(
                                                      "SelectionChanged",
                                                      RadDateTimePicker.SelectedDateProperty,
                                                      (c, o) => c.SelectedDate = (DateTime?)o,
                                                      c => c.SelectedDate));

            // The masked text box reads and writes Value and reacts to ValueChanged.
            conventionManager.AddElementConvention(new DefaultElementConvention<RadMaskedTextBox>(
                                                      "ValueChanged",
                                                      RadMaskedTextBox.ValueProperty,
                                                      (c, o) => c.Value = o,
                                                      c => c.Value));

            // Tree view items use their DataContext as the value and Click as the trigger, so an
            // action receives the item's bound data.
            conventionManager.AddElementConvention(
                new DefaultElementConvention<RadTreeViewItem>(
                   "Click",
                   FrameworkElement.DataContextProperty,
                   (c, o) => c.DataContext = o,
                   c => c.DataContext));
        }

        /// <summary>
        /// A shared MEF export that reports no errors for any instance or property, while
        /// ShouldValidate returns true for every property, so validation runs but never fails.
        /// </summary>
        [Export(typeof(IValidator))]
        [PartCreationPolicy(CreationPolicy.Shared)]
        class Validator : IValidator
        {
            public System.Collections.Generic.IEnumerable<Caliburn.Core.Validation.IError> Validate(object instance, string propertyName)
            {
                return new Caliburn.Core.Validation.IError[0];
            }

            public System.Collections.Generic.IEnumerable<Caliburn.Core.Validation.IError> Validate(object instance)
            {
                return new Caliburn.Core.Validation.IError[0];
            }

            public bool ShouldValidate(System.Reflection.PropertyInfo property)
            {
                return true;
            }
        }
    }
}
