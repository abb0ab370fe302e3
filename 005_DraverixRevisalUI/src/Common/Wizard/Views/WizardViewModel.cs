/*
 * Drives a multi-page wizard around one entity of type TEntity. Every page receives the current
 * entity, and list pages advance the wizard when an item is activated and only allow moving next
 * once something is selected. Before leaving a list page, the selected item is reloaded through
 * the first page's NHibernate session; if it is a TEntity it becomes the wizard's entity, which
 * rolls back the edit on the old entity and begins one on the new. Finish validates through
 * IDataErrorInfo, and Save writes the entity inside Utils.Transaction, ends the edit and closes.
 * Loading the view publishes WizardStarted; deactivation closes the current session and publishes
 * WizardStopped.
 */
using System.ComponentModel;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Screens;
using Revisal.Entities;
using System.ComponentModel.Composition;
using uNhAddIns.Entities;
using uNhAddIns.NHibernateTypeResolver;
using NHibernate;

namespace Draverix.Revisal.UI.Common.Wizard.Views
{
	public class WizardViewModel<TEntity> : Draverix.Revisal.UI.Common.Wizard.Wizard<INhScreen>
        where TEntity : Entity
	{
        [Import]
        internal ICloseCurrentSession CurrentSessionControl {get; set;}
        

		public global::Revisal.Entities.TipActualizare TipActualizare { get; set; }

		public bool IsImport { get; set; }

		public bool IsPreluare { get; set; }

		private TEntity entity;

		public TEntity Entity
		{
			get { return entity; }
			set
			{
				// Assigning the same reference is skipped, so an edit in progress is not cancelled
				// and restarted.
				if (entity == value)
				{
					return;
				}

				SetEntity(value);
			}
		}

		private void SetEntity(TEntity entity)
		{
			// Order matters: pending edits on the old entity are rolled back before the field
			// changes, then the edit begins on the new one. Both steps do nothing when the entity
			// involved is null.
			CancelEdit();
			this.entity = entity;
			BeginEdit();
			OnSetData();

			Items.SetEntity(this.entity);
		}

		protected virtual void BeginEdit()
		{
            if (entity == null) return;
			Editable.BeginEdit();
		}

		protected virtual void OnSetData()
		{
		}

		protected override void OnAddItem(INhScreen item)
		{
			// A newly added page receives the current entity, which may still be null at this
			// point.
			SetEntity(item);

			IListScreen list = GetList(item);

			if (list == null)
			{
				return;
			}

			list.ItemActivated += OnItemActivated;
			list.SelectedItemChanged += OnSelectionChanged;
		}

		private void SetEntity(INhScreen item)
		{
			item.SetEntity(entity);
		}

		protected override void OnRemoveItem(INhScreen item)
		{
			IListScreen list = GetList(item);

			if (list == null)
			{
				return;
			}

			// Detaches the same handlers that OnAddItem attached, so a removed list no longer
			// drives the wizard.
			list.ItemActivated -= OnItemActivated;
			list.SelectedItemChanged -= OnSelectionChanged;
		}

		private void OnItemActivated(object sender, System.EventArgs args)
		{
            // Activating a list item advances only when CanMoveNext allows it.
            if (CanMoveNext) MoveNext();
            
		}

		private void OnSelectionChanged(object sender, System.EventArgs args)
		{
			// Each selection change re-evaluates CanMoveNext, which depends on ListHasSelection.
			NotifyOfPropertyChange(() => CanMoveNext);
		}

		public override bool CanMoveNext
		{
			get { return ListHasSelection && base.CanMoveNext; }
		}

		protected override void OnMovingNext(ref bool cancel)
		{
			IListScreen list = GetList();

			if (list == null)
			{
				return;
			}

			var selectedItem = SetSelectedEntity(list);

			OnListMovingNext(selectedItem);
		}

		/// <summary>
		/// Replaces the list selection with the instance loaded by Session, so later saves work on
		/// an object from that session; IWellKnownProxy instances and non-Entity selections pass
		/// through unchanged. Throws InvalidOperationException if the id is not found.
		/// </summary>
		private object SetSelectedEntity(IListScreen list)
		{
			var selectedItem = list.SelectedItem;

			Entity selectedEntity = selectedItem as Entity;

			if (selectedEntity != null)
			{
				var selectedEntityType = selectedEntity.GetType();
                object id;

                if (!(selectedEntity is IWellKnownProxy))
                {
                    id = selectedEntity.GetId();
                    selectedEntity = (Entity) Session.Get(Utils.GetEntityType(selectedEntityType), id);

                    if (selectedEntity == null)
                    {
                        throw new System.InvalidOperationException("Cannot find entity " + selectedItem + " by id " + id);
                    }
                }

                
				selectedItem = selectedEntity;

				if (selectedEntity is TEntity)
				{
					Entity = (TEntity)selectedEntity;
				}

				// The loaded object is written back to the list only if it is of the original
				// selection's type or a subclass of it.
				if (selectedEntityType.IsAssignableFrom(selectedItem.GetType()))
				{
					list.SelectedItem = selectedItem;
				}
			}

			return selectedItem;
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
			return GetList(ActiveItem);
		}

		private bool ListHasSelection
		{
			get
			{
				IListScreen list = GetList();
				// A page that is not a list never blocks moving next.
				return list == null || list.SelectedItem != null;
			}
		}

		private IEditableObject Editable
		{
			// Requires the entity to implement IEditableObject; otherwise the cast throws.
			get { return (IEditableObject)entity; }
		}

		protected global::NHibernate.ISession Session
		{
			// Uses the first page's session, so at least one page must have been added before
			// Session is used.
			get { return Items[0].Session; }
		}

		protected override void OnDeactivate(bool close)
		{
            // The session is closed before base deactivation runs, and the stop is announced
            // afterwards.
            CurrentSessionControl.Close();
			base.OnDeactivate(close);
            EventAggregator.Publish(new WizardStopped());
		}

		public override void Cancel()
		{
			base.Cancel();
			// Base Cancel calls TryClose first; the pending edit is rolled back afterwards.
			CancelEdit();
		}

		protected virtual void CancelEdit()
		{
            if (entity == null) return;
			Editable.CancelEdit();
		}

		protected override void OnViewLoaded(object view)
		{
			base.OnViewLoaded(view);
			EventAggregator.Publish(new WizardStarted());
		}

		public override void Finish()
		{
			// With no entity there is nothing to validate or save, so the wizard just closes.
			if (entity == null)
			{
				TryClose();
				return;
			}

			string error = Error;

			IsValid = Utils.IsNullOrEmpty(error);

			if (!IsValid)
			{
			    
                // An invalid entity shows the error text and keeps the wizard open.
                WindowManager.ShowMessageBox(error, "Eroare");
			    return;
			}

		    Save();
		}

		protected bool IsValid { get; private set; }

		private string Error
		{
			get { return ((IDataErrorInfo)Entity).Error; }
		}

		public virtual void OnSaving(bool existingEntity)
		{
		}

		public virtual void OnSaved(bool existingEntity)
		{
		}


		public void Save()
		{
			// Exists is read before SaveOrUpdate, so both hooks learn whether the entity was new
			// before this save.
			bool existingEntity = Entity.Exists;
			Utils.Transaction(Session,
			                  delegate
			                  {
			                  	// Root entities receive TipActualizare before saving and are
			                  	// audited after SaveOrUpdate. OnSaving and OnSaved run inside the
			                  	// same Utils.Transaction delegate.
			                  	var entityRoot = Entity as IRootEntity;
			                  	if (entityRoot != null)
			                  	{
			                  		entityRoot.TipActualizare = TipActualizare;
			                  	}
			                  	OnSaving(existingEntity);

			                  	Session.SaveOrUpdate(Entity);

			                  	if (entityRoot != null)
			                  	{
			                  		Utils.Audit(entityRoot, Session);
			                  	}

			                  	OnSaved(existingEntity);
			                  }
			                  );

			// EndEdit closes the edit opened by BeginEdit, and only then does the wizard close.
			Editable.EndEdit();

			TryClose();
		}
	}
}
