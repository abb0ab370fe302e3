/*
 * Base screen for views backed by NHibernate. It gets its session from the imported
 * current-session context and saves entities inside a transaction. It joins the event aggregator
 * on initialize and leaves it on close. Refreshes are lazy and guarded against re-entry:
 * NeedRefresh marks pending work, and RefreshData runs OnSetData and then Refresh only when the
 * screen is active.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Windows;
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Screens;
using NHibernate;
using NHibernate.Context;

namespace Draverix.Revisal.UI.Common
{
    public class NhScreen : Screen, INhScreen
    {
        [Import]
        public ICurrentSessionContext CurrentSessionContext { get; set; }
        [Import]
        public IEventAggregator EventAggregator { get; set; }

        private bool needRefresh = true;

        protected bool NeedRefresh
        {
            get
            {
                return needRefresh;
            }
            set
            {
                // Inside a refresh, setting true is ignored, so a change raised by OnSetData or
                // Refresh does not queue another refresh; setting false still applies.
                if (inRefresh && value)
                {
                    return;
                }

                needRefresh = value;
            }
        }

        private bool inRefresh;

        protected virtual void OnSetData()
        {
        }
        
        protected void RefreshData()
        {
            // An inactive screen keeps NeedRefresh set, so OnActivate performs the deferred
            // refresh.
            if (inRefresh || !IsActive || !NeedRefresh)
            {
                return;
            }
            // Cleared before the work, so if OnSetData throws the flag stays false; finally only
            // resets the re-entry guard.
            NeedRefresh = false;
            inRefresh = true;
            try
            {
                OnSetData();
                Refresh();
            }
            finally
            {
                inRefresh = false;
            }
        }
        
        protected override void OnInitialize()
        {
            base.OnInitialize();

            EventAggregator.Subscribe(this);
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            RefreshData();
        }

        #region NHibernate

        public ISession Session
        {
            get
            {
                // Resolved on every access rather than cached, so it always reflects the context's
                // current session.
                return CurrentSessionContext.CurrentSession();
            }
        }

        public void Save<TEntity>(TEntity entity) where TEntity : uNhAddIns.Entities.Entity
        {
            // SaveOrUpdate runs inside Revisal.Entities.Utils.Transaction on the same session.
            global::Revisal.Entities.Utils.Transaction(Session, () => Session.SaveOrUpdate(entity));
        }

        protected override void OnDeactivate(bool close)
        {
            // Unsubscribes only when closing; a plain deactivation keeps the screen subscribed.
            if (close)
            {
                EventAggregator.Unsubscribe(this);
            }
        }

        #endregion
    }
}
