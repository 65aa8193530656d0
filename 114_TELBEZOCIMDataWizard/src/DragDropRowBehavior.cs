/*
 * Attached properties switch row dragging on a DataGrid. Once Enabled is true and a Popup has been
 * supplied, the grid's mouse and edit events are hooked. A left press arms a drag. A move over a
 * row then opens the popup for that row's item and makes the grid read-only. Later moves
 * reposition the popup and select the row under the pointer. On release, the dragged item moves to
 * the selected item's index in the backing ObservableCollection. The popup, the flag, the dragged
 * row, the grid and the mode flags are all static, so every grid using the behavior shares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Security.Principal;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Collections.ObjectModel;

using TELBEZO.Util;

using System.Windows.Input;
using TELBEZO.Analytics;
using System.Xml.Linq;

namespace TELBEZO.CIM.DataWizard
{
    public static class DragDropRowBehavior
    {
        /// <summary>
        /// Whichever property change ran last sets these, on any grid; they are not kept per grid.
        /// </summary>
        static Popup _popup;
        static bool _enabled;

        /// <summary>
        /// Captured in Grid_MouseMove when a drag starts, then read on mouse up.
        /// </summary>
        static DataGridRow _draggedRow;
        static DataGrid _dataGrid;

        /// <summary>
        /// Setting PopupControl to null or to a non-Popup throws ArgumentException from the change
        /// callback.
        /// </summary>
        public static readonly DependencyProperty PopupControlProperty =
            DependencyProperty.RegisterAttached("PopupControl", typeof(Popup), typeof(DragDropRowBehavior),
                new UIPropertyMetadata(null, new PropertyChangedCallback(HandlePopupControlChanged)));

        public static readonly DependencyProperty EnabledProperty =
            DependencyProperty.RegisterAttached("Enabled", typeof(bool), typeof(DragDropRowBehavior),
                new UIPropertyMetadata(false, new PropertyChangedCallback(HandleEnabledChanged)));




        #region Popup stuff

        public static Popup GetPopupControl(DependencyObject obj)
        {
            return (Popup)obj.GetValue(PopupControlProperty);
        }

        public static void SetPopupControl(DependencyObject obj, Popup value)
        {
            obj.SetValue(PopupControlProperty, value);
        }


        static void HandlePopupControlChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if ((e.NewValue == null) || !(e.NewValue is Popup))
            {
                throw new ArgumentException("The value of the PopupControlBehavior is not valid!", "PopupControl");
            }


            // Gets the popup control reference
            _popup = e.NewValue as Popup;

            // The popup is stored even when the target is not a DataGrid; only the hooking is
            // skipped.
            var dataGrid = sender as DataGrid;
            if (dataGrid == null)
            {
                return;
            }

            UpdateEnabledFlag(dataGrid);
        }
        #endregion



        #region Attached Property

        /// <summary>
        /// Unhooks first, so repeated calls never subscribe a handler twice. It rehooks only when
        /// both conditions hold. Returns the grid when attached, or null after detaching and
        /// clearing the drag state.
        /// </summary>
        static DataGrid UpdateEnabledFlag(DataGrid dataGrid)
        {
            // Unhook EVENTS.
            dataGrid.BeginningEdit -= DataGrid_BeginningEdit;
            dataGrid.CellEditEnding -= DataGrid_CellEditEnding;
            dataGrid.MouseLeftButtonUp -= Grid_MouseLeftButtonUp;
            dataGrid.MouseLeftButtonDown -= Grid_MouseLeftButtonDown;
            dataGrid.MouseMove -= Grid_MouseMove;


            // Condition to finally have a valid behavior, based on Flag and popup reference
            if (_enabled && (_popup != null))
            {
                // Hood EVENTS
                dataGrid.BeginningEdit += DataGrid_BeginningEdit;
                dataGrid.CellEditEnding += DataGrid_CellEditEnding;
                dataGrid.MouseLeftButtonUp += Grid_MouseLeftButtonUp;
                dataGrid.MouseLeftButtonDown += Grid_MouseLeftButtonDown;
                dataGrid.MouseMove += Grid_MouseMove;

                return dataGrid;
            }


            // Make sure we can disable it and return it (DETACHED state)
            dataGrid = null;
            // Detaching keeps the shared popup, so setting Enabled later still attaches the grid.
            _draggedRow = null;

            // Clears the shared mode flags so that a later attach starts with no drag pending.
            IsEditing = false;
            CanStartDrag = false;
            IsDragging = false;
            IsScrolling = false;


            return dataGrid;
        }


        public static bool GetEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(EnabledProperty);
        }

        public static void SetEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(EnabledProperty, value);
        }

        static void HandleEnabledChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // When enabling this behavior on the DataGird, it will become active if the popup is installed when 
            //  this setter is called

            if (!(e.NewValue is bool))
            {
                // Any non-bool value is rejected before _enabled is touched.
                throw new ArgumentException("The value if the EnabledBehavior is not valid!.", "Enabled");
            }


            // Re-retrieve the value
            _enabled = (bool)e.NewValue;

            // Update based on the new flag.
            var dataGrid = sender as DataGrid;
            // _enabled is already updated at this point, even for a non-grid sender.
            if (dataGrid == null)
            {   
                return;
            }
                

            UpdateEnabledFlag(dataGrid);
        }

        #endregion


        #region Focus/Selection
        /// <summary>
        /// IsEditing blocks a drag from starting. CanStartDrag is armed by mouse down. IsDragging
        /// marks an open drag popup. IsScrolling latches while a scroll bar is grabbed, until the
        /// next reset.
        /// </summary>
        public static bool IsEditing { get; set; }
        public static bool IsDragging { get; set; }
        public static bool CanStartDrag { get; set; }
        public static bool IsScrolling { get; set; }


        private static void DataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            IsEditing = true;

            // Starting an edit in the middle of a drag cancels the drag: the popup closes and the
            // grid becomes editable again.
            if (IsDragging)
            {
                ResetHandler(sender as DataGrid);
            }
        }

        private static void DataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            IsEditing = false;
        }

        private static void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only arms the drag; Grid_MouseMove decides whether one actually starts.
            CanStartDrag = true;
        }

        private static void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Reset the drag/scroll indicators.
            if (IsDragging && !IsEditing && !IsScrolling)
            {
                // The drop target is whichever row Grid_MouseMove last selected, not the row under
                // the release point.
                var target = _dataGrid.SelectedItem;
                var c = _draggedRow?.Item;

                // Nothing moves when no row is selected or when the item is dropped onto itself.
                if (target != null && target != null && c != target)
                {
                    // Two backings are handled: a ListCollectionView over
                    // ObservableCollection<ObjectTypeFilter>, or an
                    // ObservableCollection<DBObjectInfoGroup> set directly as ItemsSource.
                    if (_dataGrid.ItemsSource is ListCollectionView listView)
                    {
                        var collection = listView.SourceCollection as ObservableCollection<ObjectTypeFilter>;

                        // The index is taken before the removal. With A,B,C,D, dragging A onto C
                        // gives index 2; removing A leaves B,C,D, and inserting at 2 gives
                        // B,C,A,D. Dragging D onto B gives index 1 and ends as A,D,B,C. So the
                        // item lands after the target when it moves down and before the target
                        // when it moves up.
                        if (collection.Contains(target) && collection.Contains(c))
                        {
                            // Get the index of where the dragged item is going.
                            int index = collection.IndexOf((ObjectTypeFilter)target);

                            // Remove the draged item.
                            collection.Remove((ObjectTypeFilter)c);

                            // Insert the dragged item to it's new position.
                            collection.Insert(index, (ObjectTypeFilter)c);

                            // Refresh the view.
                            listView.Refresh();

                            // Select the dragged item.
                            _dataGrid.SelectedItem = c;
                        }
                    }
                    else
                    {
                        // Try this way...
                        var collection = _dataGrid.ItemsSource as ObservableCollection<DBObjectInfoGroup>;

                        if (collection != null && collection.Contains(target) && collection.Contains(c))
                        {
                            // Get the index of where the dragged item is going.
                            int index = collection.IndexOf((DBObjectInfoGroup)target);

                            // Remove the draged item.
                            collection.Remove((DBObjectInfoGroup)c);

                            // Insert the dragged item to it's new position.
                            collection.Insert(index, (DBObjectInfoGroup)c);

                            // Select the dragged item.
                            _dataGrid.SelectedItem = c;
                        }
                    }
                }
            }

            // Runs on every release, including plain clicks, so CanStartDrag never stays armed.
            // _dataGrid may still be null if no drag has started yet, and ResetHandler allows for
            // that.
            ResetHandler(_dataGrid);
        }

        /// <summary>
        /// Ends any drag: clears the arming, dragging and scrolling flags, hides the popup and
        /// makes the grid editable again. IsEditing is left to the edit events.
        /// </summary>
        private static void ResetHandler(DataGrid grid)
        {
            CanStartDrag = false;
            IsDragging = false;
            IsScrolling = false;

            _popup.IsOpen = false;

            if (grid != null)
            {
                grid.IsReadOnly = false;
            }
        }

        private static void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            // A move only counts while the left button is held after a press on the grid, outside
            // editing and scrolling.
            if (IsEditing || e.LeftButton != MouseButtonState.Pressed || IsScrolling || !CanStartDrag) return;
            var dataGrid = sender as DataGrid;

            // Check for scrolling action.
            if (UIHelpers.TryFindFromPoint<ScrollBar>(dataGrid, e.GetPosition(dataGrid), true) != null)
            {
                // Once a scroll bar is under the pointer, the flag stays set until release, so
                // dragging a scroll thumb never turns into a row drag.
                IsScrolling = true;
                return;
            }

            // Check for dragging action.
            if (!_popup.IsOpen)
            {
                // Get the source data item
                _dataGrid = dataGrid;
                // The row under the pointer becomes the dragged row; an empty area starts no drag.
                _draggedRow = UIHelpers.TryFindFromPoint<DataGridRow>(_dataGrid, e.GetPosition(_dataGrid), true);

                // Call if target grid row is not empty.
                if (_draggedRow != null && !_draggedRow.IsEditing)
                {
                    _draggedRow.DetailsVisibility = Visibility.Collapsed;
                    _popup.DataContext = _draggedRow.Item;
                    _popup.PlacementTarget = _dataGrid;
                    // Read-only keeps the grid from entering edit mode while a row is being
                    // dragged; ResetHandler turns it back off.
                    _dataGrid.IsReadOnly = true;
                    _popup.IsOpen = true;

                    IsDragging = true;
                }
            }


            // Also runs on the move that started the drag, so the popup is placed right away.
            if (IsDragging && sender == _dataGrid)
            {
                var position = e.GetPosition(_dataGrid);
                // The placement rectangle starts 5 pixels right of the pointer and takes the
                // popup's current actual size. The row hit test below uses this shifted point.
                position.X += 5;

                var size = new Size(_popup.ActualWidth, _popup.ActualHeight);
                _popup.PlacementRectangle = new Rect(position, size);

                //-- Call this so the MouseMove is always treating on top of the source popup
                //     Avoid this : http://stackoverflow.com/questions/3358911/wpf-event-bubbling-over-a-popup
                var row = UIHelpers.TryFindFromPoint<DataGridRow>(_dataGrid, position, true);
                // Selecting the row under the pointer records the drop target that mouse up reads.
                if (row != null)
                {
                    _dataGrid.SelectedItem = row.Item;
                }
            }
        }


        #endregion

    }
}
