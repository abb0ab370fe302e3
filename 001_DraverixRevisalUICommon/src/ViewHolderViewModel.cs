/*
 * Conductor that keeps several screens active together and hands all of them the same entity. Both
 * Add and the Entity setter call UIUtils.SetEntity over every held screen. Screens added after the
 * entity was set therefore still receive it.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Screens;
using uNhAddIns.ComponentBehaviors.Castle;
using NHibernate.Context;
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.Views;
using Revisal.Entities.BusinessLogic.Validation;
using uNhAddIns.Entities;
using System.Windows.Controls;
using System.Collections.Generic;
namespace Draverix.Revisal.UI.Common
{
    [View(typeof(ViewHolderView))]
    public class ViewHolderViewModel<TEntity> : Conductor<INhScreen>.Collection.AllActive
        where TEntity: Entity
    {
        TEntity entity;

        public void Add(params INhScreen[] items)
        {
            Items.AddRange(items);
            // Reapplied to all items, not only the ones just added.
            UIUtils.SetEntity(Items, entity);
        }

        public TEntity Entity
        {
            get { return entity; }
            set
            {
                entity = value;
                UIUtils.SetEntity(Items, entity);
            }
        }
    }
}
