/*
 * Screen bound to a single NHibernate entity, built on NhScreen's refresh-on-demand logic.
 * Assigning a different Entity flags a refresh and runs RefreshData at once, which calls OnSetData
 * only while the screen is active. Subclasses register per-property callbacks with
 * OnEntityChanged; these listen on the entity's PropertyChanged and reach the screen through the
 * handler delegate. Validation comes from the entity's IDataErrorInfo, and the view is given an
 * adorner decorator and validate-on-error settings.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.Screens;
using uNhAddIns.Entities;
using CastleBehaviors = uNhAddIns.ComponentBehaviors.Castle;

namespace Draverix.Revisal.UI.Common
{
    public class EntityScreen<TEntity> : NhScreen, IDataErrorInfo
        where TEntity : Entity
    {
        #region Entity

        private TEntity entity;
        public TEntity Entity
        {
            get
            {
                return entity;
            }
            set
            {
                // Reassigning the same reference is a no-op, so no refresh is triggered.
                if (value == entity)
                {
                    return;
                }
                SetEntity(value);
            }
        }

        protected virtual void SetEntity(TEntity value)
        {
            // Only when one entity replaces another: the new entity's IHandlers.Add gets the
            // previous entity and this screen. Setting from or to null skips this step.
            if (entity != null && value != null)
            {
                ((CastleBehaviors.IHandlers)value).Add((CastleBehaviors.IHandlers)entity, this);
            }
            entity = value;
            // The flag is set before RefreshData, so an inactive screen keeps it and refreshes in
            // OnActivate.
            NeedRefresh = true;
            RefreshData();
        }

        private INotifyPropertyChanged Notificable
        {
            get
            {
                // The entity must implement INotifyPropertyChanged, or the cast throws. With a
                // null Entity this yields null, and the += in OnEntityChanged throws
                // NullReferenceException.
                return (INotifyPropertyChanged)Entity;
            }
        }

        protected void OnEntityChangedRefresh<TProperty>(Expression<Func<TEntity, TProperty>> property)
        {
            // Reruns the subclass's OnSetData when the named property changes, for example c =>
            // c.DataSfarsit in the suspension summary.
            OnEntityChanged(property, () => { OnSetData(); });
        }

        protected void OnEntityChanged<TProperty>(Expression<Func<TEntity, TProperty>> property, Action eventHandler)
        {
            // The body must be a plain member access; an expression such as c => (object)c.Id has
            // a conversion as its body and makes this cast throw InvalidCastException.
            MemberExpression keyment = (MemberExpression)property.Body;
            var name = keyment.Member.Name;
            // Accepts members declared on TEntity or one of its base types.
            if (!keyment.Member.ReflectedType.IsAssignableFrom(typeof(TEntity)))
            {
                throw new ArgumentException(string.Format("{0} is not a property of {1}.", name, typeof(TEntity).Name), "property");
            }

            // Hooks the entity assigned at this moment. Each call adds a new EventHelper.
            Notificable.PropertyChanged += new EventHelper
            {
                Name = name,
                EventHandler = eventHandler,
            }.OnPropertyChanged;
        }

        /// <summary>
        /// Filters PropertyChanged by property name and finds the owning screen through the handler
        /// delegate's Target.
        /// </summary>
        private class EventHelper : CastleBehaviors.IRealTarget
        {
            public Action EventHandler;
            public string Name;

            public void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName != Name)
                {
                    return;
                }

                // The cast needs eventHandler to be bound to this screen instance. A delegate
                // targeting another object throws InvalidCastException here.
                EntityScreen<TEntity> screen = (EntityScreen<TEntity>)RealTarget;
                screen.NeedRefresh = true;
                // A change while inactive only marks the screen dirty; the callback runs later
                // through RefreshData on activation.
                if (!screen.IsActive)
                {
                    return;
                }
                
                EventHandler();
            }

            public object RealTarget
            {
                get
                {
                    return EventHandler.Target;
                }
            }
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
            // On close the screen is removed from the entity's handlers. A null Entity makes this
            // call throw.
            if (close)
            {
                ((CastleBehaviors.IHandlers)Entity).Remove(this);
            }
        }

        #endregion

        public void Save(TEntity entity)
        {
            Save<TEntity>(entity);
        }

        public override void AttachView(object view, object context)
        {
            FieldSet.AddAdornerDecorator(view);

            base.AttachView(view, context);
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);

            FieldSet.SetValidateOnErrors(view);
        }

        #region IDataErrorInfo Members

        public virtual string Error
        {
            get
            {
                // Both members need the entity to implement IDataErrorInfo and to be non-null.
                return ((IDataErrorInfo)Entity).Error;
            }
        }

        public virtual string this[string propertyName]
        {
            get
            {
                return ((IDataErrorInfo)Entity)[propertyName];
            }
        }

        #endregion
    }
}
