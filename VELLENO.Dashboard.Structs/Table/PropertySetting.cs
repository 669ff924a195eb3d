/*
 * Plain data holders that record a grid's per-property state (sorting, grouping, filtering and
 * column layout), each keyed by the PropertyName inherited from the shared base class. The classes
 * only store values; nothing here reads them back or applies them to a control. FilterDescriptor
 * comes from Telerik.Windows.Data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Telerik.Windows.Data;

namespace VELLENO.Dashboard.Structs.Table
{
    public class PropertySetting
    {
        private string _PropertyName;
        public string PropertyName
        {
            get { return _PropertyName; }
            set { _PropertyName = value; }
        }
    }

    public class SortSetting : PropertySetting
    {
        private ListSortDirection _SortDirection;
        public ListSortDirection SortDirection
        {
            get { return _SortDirection; }
            set { _SortDirection = value; }
        }
    }

    public class GroupSetting : PropertySetting
    {
        private object _DisplayContent;
        public object DisplayContent
        {
            get { return _DisplayContent; }
            set { _DisplayContent = value; }
        }

        /// <summary>
        /// Nullable, unlike the direction in SortSetting, so a group can be recorded without any
        /// sort direction.
        /// </summary>
        private ListSortDirection? _SortDirection;
        public ListSortDirection? SortDirection
        {
            get { return _SortDirection; }
            set { _SortDirection = value; }
        }
    }

    public class FilterSetting : PropertySetting
    {
        private List<FilterDescriptor> _SelectedDistinctValues;
        public List<FilterDescriptor> SelectedDistinctValues
        {
            // The list is created on first read, so this getter never returns null; with no
            // setter, callers add to the returned list rather than replace it.
            get
            {
                if (_SelectedDistinctValues == null)
                {
                    _SelectedDistinctValues = new List<FilterDescriptor>();
                }

                return _SelectedDistinctValues;
            }
        }

        /// <summary>
        /// Filter1 and Filter2 are independent descriptors that stay null until assigned.
        /// </summary>
        private FilterDescriptor _Filter1;
        public FilterDescriptor Filter1
        {
            get { return _Filter1; }
            set { _Filter1 = value; }
        }

        private FilterDescriptor _Filter2;
        public FilterDescriptor Filter2
        {
            get { return _Filter2; }
            set { _Filter2 = value; }
        }
    }

    public class ColumnSetting : PropertySetting
    {
        private String _UniqueName;
        public String UniqueName
        {
            get { return _UniqueName; }
            set { _UniqueName = value; }
        }

        private Object _Header;
        public Object Header
        {
            get { return _Header; }
            set { _Header = value; }
        }

        /// <summary>
        /// Width and DisplayIndex are nullable, so null means no value was recorded, distinct from
        /// a real zero.
        /// </summary>
        private Double? _Width;
        public Double? Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        private Int32? _DisplayIndex;
        public Int32? DisplayIndex
        {
            get { return _DisplayIndex; }
            set { _DisplayIndex = value; }
        }
    }
}
