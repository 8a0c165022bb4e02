/*
 * Grid view that overlays the EmptyDataTemplate content while it has no items. It waits through
 * layout passes until its control template has produced a Grid. It then inserts a presenter into
 * that Grid once and follows Items changes to show or collapse it.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace LS20.ExtensionMethods
{
    public class LorledorGridView : RadGridView
    {
        private readonly ContentPresenter contentPresenter = new ContentPresenter();

        public LorledorGridView()
        {
            SetResourceReference(StyleProperty, typeof(RadGridView));
            LayoutUpdated += MyGridViewLayoutUpdated;
        }

        private void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SetVisibility();
        }

        private void LoadTemplateIntoGridView()
        {
            // The overlay ignores hit testing so clicks reach the grid beneath it, and its
            // template binds to the grid itself.
            contentPresenter.IsHitTestVisible = false;
            contentPresenter.DataContext = this;
            contentPresenter.ContentTemplate = EmptyDataTemplate;
            var grid = this.ChildrenOfType<Grid>().First();
            // Placed in the template's first Grid from row 2, spanning two rows and two columns.
            contentPresenter.SetValue(Grid.RowProperty, 2);
            contentPresenter.SetValue(Grid.RowSpanProperty, 2);
            contentPresenter.SetValue(Grid.ColumnSpanProperty, 2);
            contentPresenter.SetValue(MarginProperty, new Thickness(0, 27, 0, 0));
            grid.Children.Add(contentPresenter);
        }

        private void MyGridViewLayoutUpdated(object sender, EventArgs e)
        {
            var it = this.ChildrenOfType<Grid>().FirstOrDefault();
            if (it != null)
            {
                // Unsubscribing first ensures that the insertion and the collection hook happen
                // only once.
                LayoutUpdated -= MyGridViewLayoutUpdated;
                LoadTemplateIntoGridView();
                Items.CollectionChanged += ItemsCollectionChanged;
                // Sets the initial state, because CollectionChanged fires only on later changes.
                SetVisibility();
            }
        }

        private void SetVisibility()
        {
            if (Items.Count == 0)
            {
                contentPresenter.Visibility = Visibility.Visible;
            }
            else
            {
                contentPresenter.Visibility = Visibility.Collapsed;
            }
        }

        private DataTemplate emptyDataTemplate;

        public DataTemplate EmptyDataTemplate
        {
            get => emptyDataTemplate;

            set
            {
                // Skips the notification when the same template is assigned again.
                if (Equals(emptyDataTemplate, value))
                {
                    return;
                }

                emptyDataTemplate = value;
                OnPropertyChanged(nameof(EmptyDataTemplate));
            }
        }
    }
}
