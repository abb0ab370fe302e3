/*
 * Declares list-screen contracts. The non-generic one exposes untyped items, a selected item, and
 * selection-changed and activation events. The generic one narrows these to queryable view models
 * and adds an entity filter expression and a SetData event. The single-type variant uses the
 * entity as its own view model.
 */
using System;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using Revisal.Entities;

namespace Draverix.Revisal.UI.Common
{
    public interface IListScreen : INhScreen
    {
        IEnumerable Items { get; set; }

        object SelectedItem { get; set; }

        event EventHandler<EventArgs> SelectedItemChanged;

        event EventHandler<EventArgs> ItemActivated;
    }

    public interface IListScreen<TEntity, TViewModel> : IListScreen
        where TEntity : uNhAddIns.Entities.Entity
        where TViewModel : TEntity
    {
        Expression<Func<TEntity, bool>> Filter { get; set; }

        /// <summary>
        /// Hides the untyped Items of the base interface, so an implementer must serve both, and
        /// callers using the base interface see the untyped one.
        /// </summary>
        new IQueryable<TViewModel> Items { get; set; }

        new TViewModel SelectedItem { get; set; }

        event EventHandler<EventArgs<IQueryable<TViewModel>>> SetData;
    }

    public interface IListScreen<TEntity> : IListScreen<TEntity, TEntity>
        where TEntity : uNhAddIns.Entities.Entity
    {
    }
}
