/*
 * Base screen that holds one entity and refreshes when that entity is replaced or when chosen
 * properties of it change. Replacing Entity calls IHandlers.Add on the new entity, marks the
 * screen as needing refresh and reloads data. OnEntityChanged subscribes to the entity's
 * PropertyChanged for one property name. Such changes flag the screen for refresh and run the
 * handler only while the screen is active. Closing the screen removes it from the entity's
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.Conventions;
using uNhAddIns.Entities;
using uNhAddIns.ComponentBehaviors.Castle;

namespace Draverix.Revisal.UI.Common
{
	public interface IEntityScreen<TEntity> : INhScreen
		where TEntity : Entity
	{
		TEntity Entity { get; set; }

		void Save(TEntity entity);
	}

	public class EntityScreen<TEntity> : NhScreen
		where TEntity : Entity
	{
		private TEntity entity;

		/// <summary>Gets or sets the entity.</summary>
		/// <value>The entity.</value>
		public TEntity Entity
		{
			get
			{
				return this.entity;
			}
			set
			{
				if (this.entity == value)
					return;

				this.SetEntity(value);
			}
		}

		protected virtual void SetEntity(TEntity value)
		{
			// Add runs only when both the old and the new entity are non-null, passing the old
			// entity and this screen to the new one.
			if (this.entity != null && value != null)
				((IHandlers) value).Add((IHandlers) this.entity, this);

			this.entity = value;

			this.NeedRefresh = true;
			this.RefreshData();
		}

		private INotifyPropertyChanged Notificable
		{
			get
			{
				return (INotifyPropertyChanged) this.Entity;
			}
		}
		
		protected void OnEntityChangedRefresh<TProperty>(Expression<Func<TEntity, TProperty>> property)
		{
			OnEntityChanged<TProperty>(property, this.OnSetData);
		}

		protected void OnEntityChanged<TProperty>(Expression<Func<TEntity, TProperty>> property, Action eventHandler)
		{
			// The expression must be a plain member access such as e => e.Name; any other body
			// makes this cast throw InvalidCastException.
			MemberExpression expression = (MemberExpression) property.Body;

			string propertyName = expression.Member.Name;

			if (!expression.Member.ReflectedType.IsAssignableFrom(typeof (TEntity)))
				throw new ArgumentException(string.Format("{0} is not a property of {1}.", propertyName, typeof (TEntity).Name), "property");

			EventHelper helper = new EventHelper { Name = propertyName, EventHandler = eventHandler };
			// Subscribes to the entity present at this moment, so a null Entity throws, and a
			// later change of Entity does not move this subscription.
			this.Notificable.PropertyChanged += helper.OnPropertyChanged;
		}

		protected override void OnDeactivate(bool close)
		{
			base.OnDeactivate(close);

			if (close)
				((IHandlers) this.Entity).Remove(this);
		}

		public void Save(TEntity entity)
		{
			this.Save<TEntity>(entity);
		}
		
		protected override void OnViewLoaded(object view)
		{
			base.OnViewLoaded(view);

			FieldSet.SetValidateOnErrors(view);
		}

		class EventHelper : IRealTarget
		{
			public Action EventHandler;
			public string Name;

			public void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
			{
				if (e.PropertyName == this.Name)
				{
					// The screen is recovered from the handler delegate's target, so the handler
					// must be an instance method of this screen or the cast throws.
					EntityScreen<TEntity> screen = (EntityScreen<TEntity>) this.RealTarget;
					
					screen.NeedRefresh = true;

					// An inactive screen is only flagged for refresh, and the handler is skipped.
					if (!screen.IsActive)
						return;

					this.EventHandler();
				}
			}

			public object RealTarget
			{
				get
				{
					return this.EventHandler.Target;
				}
			}
		}
	}
}
