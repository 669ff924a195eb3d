/*
 * Holds two index-and-text entries, one left and one right, set only through the constructor; the
 * private setters keep all four values fixed after creation. The constructor does no checks, so
 * negative indexes or null strings are stored as given.
 */
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.Contracts.Presentable.Helpers;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Contracts.Presentable.Chart
{
    class ColumnMappingTuple
    {
        public int LeftIndex { get; private set; }
        public string LeftValue { get; private set; }

        public int RightIndex { get; private set; }
        public string RightValue { get; private set; }

        public ColumnMappingTuple(int leftIndex, string leftValue, int rightIndex, string rightValue)
        {
            LeftIndex = leftIndex;
            LeftValue = leftValue;
            RightIndex = rightIndex;
            RightValue = rightValue;

        }
    }
}
