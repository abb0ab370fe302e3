/*
 * Hosts several INhScreen items that are all active at once and keeps them bound to one shared
 * entity. Setting Entity stores it and passes it to the item collection through SetEntity. Add
 * appends new screens and then repeats that call, so they receive the entity already held. The
 * constructor defaults to a vertical stack with automatic vertical and hidden horizontal
 * scrolling.
 */
using Caliburn.PresentationFramework.Screens;
using Caliburn.PresentationFramework.Views;
using uNhAddIns.Entities;
using System.Windows.Controls;

namespace Draverix.Revisal.UI.Common
{
    [View( typeof ( ViewHolderView)  )]
    public class ViewHolderViewModel<TEntity> : Conductor<INhScreen>.Collection.AllActive
        where TEntity : Entity
    {
        private TEntity entity;

        public ViewHolderViewModel()
        {
            Orientation = Orientation.Vertical;
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
        }

        public void Add(params INhScreen[] items)
        {
            Items.AddRange(items);
            Items.SetEntity(entity);
        }

        public Orientation Orientation { get; set; }

        public ScrollBarVisibility VerticalScrollBarVisibility { get; set; }

        public ScrollBarVisibility HorizontalScrollBarVisibility { get; set; }

        public TEntity Entity
        {
            get { return entity; }
            set{
                entity = value;
                Items.SetEntity(entity);
            }
        }
    }
}
