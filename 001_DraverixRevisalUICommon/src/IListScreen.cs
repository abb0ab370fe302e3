/*
 * Declares list screens with a selected item and events for selection change and item activation;
 * the generic form types the selection and adds a SetData event carrying a query.
 */
using System;
using Caliburn.PresentationFramework.Screens;
using Revisal.Entities;
using uNhAddIns.Entities;

namespace Draverix.Revisal.UI.Common
{
	public interface IListScreen : INhScreen
	{
		object SelectedItem { get; set; }

		event EventHandler<EventArgs> SelectedItemChanged;

		event EventHandler<EventArgs> ItemActivated;
	}

	public interface IListScreen<TEntity> : IListScreen
		where TEntity : Entity
	{
		TEntity SelectedItem { get; set; }

		event EventHandler<EventArgs<System.Linq.IQueryable<TEntity>>> SetData;
	}
}
