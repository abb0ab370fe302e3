/*
 * Specialises the list screen for the case where the rows are the entities themselves. The
 * filtered query becomes Items directly, before SetData handlers run. The sealed override keeps
 * that assignment fixed, and subclasses extend it through the parameterless OnQuery.
 */
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.PresentationFramework.ApplicationModel;
using NHibernate;
using NHibernate.Criterion;
using Revisal.Entities;
using uNhAddIns.Entities;
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.Screens;
using System.Linq.Expressions;
using System.Windows.Controls;

namespace Draverix.Revisal.UI.Common
{
    public class ListScreen<TEntity> : ListScreen<TEntity, TEntity>, IListScreen<TEntity>
        where TEntity : Entity
    {
        protected sealed override void OnQuery(IQueryable<TEntity> source)
        {
            Items = source;
            OnQuery();
        }
        protected virtual void OnQuery()
        {
        }
    }
}
