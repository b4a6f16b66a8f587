/*
 * Sorting for a list bound to a DataGridView, which calls ApplySort through IBindingList. The list
 * reorders its own backing items in place and raises a reset. The three fields then answer the
 * grid's queries about the current sort until RemoveSort clears them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace XENAX_Ethernet_Installer.GUI
{
    /// <summary>
    /// BindingList that a DataGridView can sort by one of the items' properties.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        bool isSorted;
        PropertyDescriptor sortProperty;
        ListSortDirection sortDirection;

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return isSorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return sortProperty; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return sortDirection; }
        }

        /// <summary>
        /// Sorts the items in place; the list keeps this order until the next sort.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // No constructor is declared, so Items is the List<T> that BindingList's parameterless
            // constructor creates.
            List<T> items = (List<T>)Items;
            // Values are compared with the default comparer, so the property's type must be
            // comparable. OrderBy is stable, so items with equal keys keep their previous order.
            List<T> sorted = (direction == ListSortDirection.Ascending)
                ? items.OrderBy(item => prop.GetValue(item)).ToList()
                : items.OrderByDescending(item => prop.GetValue(item)).ToList();

            items.Clear();
            items.AddRange(sorted);
            sortProperty = prop;
            sortDirection = direction;
            isSorted = true;
            // Reset makes the bound grid reread every row.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // The items keep their sorted order; only the sort state is cleared.
            isSorted = false;
            sortProperty = null;
        }
    }
}
