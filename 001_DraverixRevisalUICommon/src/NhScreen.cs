/*
 * Base screen that reloads its data when activated and gives subclasses the current NHibernate
 * session and an event aggregator. RefreshData runs OnSetData and then Refresh once per pending
 * NeedRefresh flag, and only while the screen is active. The flag starts true, so the first
 * activation loads. The screen subscribes to the aggregator on initialise and unsubscribes only
 * when it is closed.
 */
using System;
using uNhAddIns.Entities;
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Screens;
using uNhAddIns.ComponentBehaviors.Castle;
using NHibernate.Context;
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.ApplicationModel;
using NHibernate;
using NHibernate.Linq;
using Revisal.Entities.BusinessLogic.Validation;
using Revisal.Entities;

namespace Draverix.Revisal.UI.Common
{
    public class NhScreen : Caliburn.PresentationFramework.Screens.Screen, INhScreen
    {
        bool inRefresh;

        private bool needRefresh = true;
        protected bool NeedRefresh
        {
            get
            {
                return needRefresh;         
            }
            set
            {
                // A request to refresh again, made while a refresh is running, is dropped rather
                // than queued.
                if (inRefresh && value)
                    return;

                needRefresh = value;
            }
        }

        [Import]
        public ICurrentSessionContext CurrentSessionContext { get; set;}

        [Import]
        public IEventAggregator EventAggregator { get; set; }

        protected virtual void OnSetData() { }

        protected void RefreshData()
        {
            // NeedRefresh is set false before loading and stays false, so later activations reuse
            // the data until something sets it true again.
            if (inRefresh || !IsActive || !NeedRefresh) return;

            NeedRefresh = false;
            inRefresh = true;
            try
            {
                this.OnSetData();
                this.Refresh();
            }
            finally
            {
                // Cleared in finally, so an exception in OnSetData does not leave the screen
                // marked as refreshing, which would block every later refresh.
                inRefresh = false;
            }
        }

        public void Transaction(Action action)
        {
            global::Revisal.Entities.Utils.Transaction(Session, action);
        }

        public void Save<TEntity>(TEntity entity) where TEntity : Entity
        {
            Transaction(() => Session.SaveOrUpdate(entity));
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            EventAggregator.Subscribe(this);
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            this.RefreshData();
        }
        /// <summary>
        /// Resolved on every access, so it returns whatever session the context holds at that
        /// moment.
        /// </summary>
        public ISession Session { get { return CurrentSessionContext.CurrentSession(); } }

        protected override void OnDeactivate(bool close)
        {
            if(close)
                EventAggregator.Unsubscribe(this);
        }
    }
}
