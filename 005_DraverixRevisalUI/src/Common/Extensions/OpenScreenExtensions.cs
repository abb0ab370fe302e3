using System;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Screens;

namespace Draverix.Revisal.UI.Common.Extensions
{
    public static class OpenScreenExtensions
    {
        /// <summary>
        /// Takes the screen from the container, titles it, runs init, hooks the events and shows it:
        /// in the host when the host is a conductor (the shell), otherwise in a window of its own.
        /// Without a current employer the shell opens only the screens NecesitaAngajator lets
        /// through, and then returns null.
        /// </summary>
        public static T OpenScreen<T>(this IScreen host, string title, Action<T> init = null,
            EventHandler<ActivationEventArgs> activated = null, EventHandler<DeactivationEventArgs> deactivated = null)
            where T : IScreen
        {
            var locator = AppBootstrapper.ServiceLocator.Value;
            var shell = host as MainViewModel;
            if (shell != null && MainViewModel.NecesitaAngajator<T>() && shell.InformatiiAngajator.IsEmpty())
            {
                shell.WindowManager.ShowMessageBox("Selectati sau adaugati mai intai un angajator.", "Atentie");
                return default(T);
            }

            var screen = locator.GetInstance<T>();
            screen.DisplayName = title;
            if (init != null)
                init(screen);
            if (activated != null)
                screen.Activated += activated;
            if (deactivated != null)
                screen.Deactivated += deactivated;

            var conductor = host as Conductor<IScreen>.Collection.OneActive;
            if (conductor != null)
                conductor.ActivateItem(screen);
            else
                locator.GetInstance<IWindowManager>().Show(screen);
            return screen;
        }
    }
}
