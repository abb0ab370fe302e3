/*
 * Wizard over NHibernate screens that edits one entity and saves it on finish. Setting Entity
 * cancels edits on the old entity, calls OnSetData, begins editing the new one and hands it to the
 * step screens. Each added step also receives the entity. List steps are wired so that activating
 * an item advances the wizard and a selection change re-evaluates CanMoveNext. Finish checks
 * IDataErrorInfo, shows any error, and otherwise saves through the active step's session between
 * the OnSaving and OnSaved hooks.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.Conventions;
using Caliburn.ShellFramework;
using NHibernate;
using Revisal.Entities;
using uNhAddIns.Entities;
using Action = System.Action;
using EventArgs = System.EventArgs;

namespace Draverix.Revisal.UI.Common.Wizard.Views
{
	public class WizardViewModel<TEntity> : Caliburn.PresentationFramework.Wizard.Wizard<INhScreen>
		where TEntity : Entity
	{
		private TEntity entity;

		public bool IsImport { get; set; }

		[Import]
		internal ICloseCurrentSession CurrentSessionControl { get; set; }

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

				// Pending edits on the previous entity are rolled back before it is replaced.
				if (this.entity != null)
					this.Editable.CancelEdit();

				this.entity = value;

				this.OnSetData();

				if (this.entity != null)
					this.Editable.BeginEdit();

				UIUtils.SetEntity(this.Items, this.entity);
			}
		}
		
		protected virtual void OnSetData()
		{
			
		}

		protected override void OnAddItem(INhScreen item)
		{
			this.SetEntity(item);

			IListScreen list = this.GetList(item);

			if (list == null)
				return;

			list.ItemActivated += OnItemActivated;
			list.SelectedItemChanged += OnSelectionChanged;
		}

		private void SetEntity(INhScreen item)
		{
			UIUtils.SetEntity(item, this.entity);
		}

		protected override void OnRemoveItem(INhScreen item)
		{
			IListScreen list = this.GetList(item);

			if (list == null)
				return;

			list.ItemActivated -= OnItemActivated;
			list.SelectedItemChanged -= OnSelectionChanged;
		}

		void OnItemActivated(object sender, EventArgs args)
		{
			if (this.CanMoveNext)
				this.MoveNext();
		}

		void OnSelectionChanged(object sender, EventArgs args)
		{
			this.NotifyOfPropertyChange(() => this.CanMoveNext);
		}

		public override bool CanMoveNext
		{
			get
			{
				return this.ListHasSelection && base.CanMoveNext;
			}
		}

		protected virtual void OnListMovingNext(object selectedItem)
		{
			
		}

		private IListScreen GetList(INhScreen screen)
		{
			return screen as IListScreen;
		}

		private IListScreen GetList()
		{
			return this.GetList(this.ActiveItem);
		}

		private bool ListHasSelection
		{
			get
			{
				IListScreen list = this.GetList();

				// A step that is not a list never blocks moving on.
				if (list == null)
					return true;

				return list.SelectedItem != null;
			}
		}

		private IEditableObject Editable
		{
			get
			{
				return (IEditableObject) this.entity;
			}
		}

		protected ISession Session
		{
			get
			{
				return this.ActiveItem.Session;
			}
		}

		protected override void OnDeactivate(bool close)
		{
			// Every deactivation, whether closing or not, closes the current session and then
			// publishes WizardStopped.
			this.CurrentSessionControl.Close();

			base.OnDeactivate(close);

			this.EventAggregator.Publish(new WizardStopped());
		}

		public override void Cancel()
		{
			base.Cancel();

			if (this.entity != null)
				this.Editable.CancelEdit();
		}

		protected override void OnViewLoaded(object view)
		{
			base.OnViewLoaded(view);

			this.EventAggregator.Publish(new WizardStarted());
		}

		public override void Finish()
		{
			if (this.entity == null)
			{
				this.TryClose();
				return;
			}

			// A non-empty Error string blocks saving and is shown in a message box titled Eroare,
			// leaving the wizard open.
			string error = ((IDataErrorInfo) this.Entity).Error;
			if (!error.IsNullOrEmpty())
			{
				this.WindowManager.ShowMessageBox(error, "Eroare");
				return;
			}

			this.Save();
		}

		public virtual void OnSaving(bool existingEntity)
		{
		
		}

		public virtual void OnSaved(bool existingEntity)
		{
		
		}

		protected void Save()
		{
			ISession session = this.Session;

			// The identifier is cast to long, so any other identifier type throws; a value above
			// zero marks an entity that already exists.
			bool existingEntity = (long) session.GetIdentifier(this.Entity) > 0;
			this.OnSaving(existingEntity);

			session.SaveOrUpdate(this.Entity);
			// Root entities are audited in the same session after SaveOrUpdate and before OnSaved.
			IRootEntity rootEntity = this.Entity as IRootEntity;
			if (rootEntity != null)
				rootEntity.Audit(session, null);
			this.OnSaved(existingEntity);
		}
	}
}
