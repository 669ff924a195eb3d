using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;

namespace VELLENO.Dashboard.Contracts.Presentable.Chart
{
    /// <summary>
    /// Represents a mapping between the columns of two ListBoxes
    /// </summary>
    class ColumnMappings
    {
        /// <summary>
        /// The left ListBox for the mapping
        /// </summary>
        ListBox leftBox;

        /// <summary>
        /// The right ListBox of the mapping
        /// </summary>
        ListBox rightBox;

        /// <summary>
        /// The unmapped, remaining items of the left ListBox
        /// </summary>
        IEnumerable<string> leftItems;

        /// <summary>
        /// The unmapped, remaining item of the right ListBox
        /// </summary>
        IEnumerable<string> rightItems;

        /// <summary>
        /// The mapping between the two lists. Nothing more is needed to reconstruct the mapping, because everything else has been removed from the ListBoxes.
        /// </summary>
        internal Dictionary<string, string> Mappings { get; set; }

        /// <summary>
        /// The indices where the user is able to add new mappings. This is used to enable/disable certain buttons in the GUI.
        /// </summary>
        private List<ColumnMappingTuple> mappingIndices = new List<ColumnMappingTuple>();

        /// <summary>
        /// Callbacks start as no-ops so the owner only hooks the ones it needs.
        /// </summary>
        public Action MappingsChanged = () => { };

        public Action<bool> CanBind = (b) => { };
        public Action<bool> CanUnBind = (b) => { };


        /// <summary>
        /// Index i of this list colours the i-th entry of Mappings in enumeration order, so colours
        /// follow dictionary order.
        /// </summary>
        private List<SolidColorBrush> mappingColors = new List<SolidColorBrush>();

        /// <summary>
        /// Initializes a new instance of the ColumnMappings class
        /// </summary>
        /// <param name="leftControl">The left ListBox to be tied up</param>
        /// <param name="leftItems">The left items</param>
        /// <param name="rightControl">The right ListBox to be tied up</param>
        /// <param name="rightItems">The right items</param>
        /// <param name="mappings">The initial mappings between rightItems and leftItems</param>
        public ColumnMappings(ListBox leftControl, IEnumerable<string> leftItems, ListBox rightControl, IEnumerable<string> rightItems, Dictionary<string, string> mappings)
        {

            leftBox = leftControl;
            rightBox = rightControl;
            this.leftItems = leftItems;
            this.rightItems = rightItems;
            // The dictionary is keyed by the right item, and the value is the left item, so each
            // right item can be mapped only once while a left item can receive several.
            this.Mappings = mappings;

            // Colours must exist before the first VisualizeMappings, which indexes mappingColors.
            FillColors();

            // Panels are generated first because VisualizeMappings casts the existing ListBox
            // items to StackPanel and refills them.
            GenerateItems(true);
            GenerateItems(false);
            VisualizeMappings();
        }

        /// <summary>
        /// Validates the actual mappings-dictionary. This is because a data dictionary is handed over whan mappings-definitions are edited. So not all foreign columns are applicable, but these mappings will be visualized sometimes.
        /// </summary>
        private void ValidateMappings()
        {

            // With an empty left list no filtering happens, so the mappings are kept as handed in
            // and nothing is drawn.
            if (leftItems.Count() > 0)
            {
                Dictionary<string, string> tempMappings = new Dictionary<string, string>();
                foreach (var mapping in Mappings)
                {
                    if (leftItems.Contains(mapping.Value) && rightItems.Contains(mapping.Key))
                    {
                        tempMappings.Add(mapping.Key, mapping.Value);
                    }
                }

                // Replaces the reference, so the dictionary passed to the constructor no longer
                // sees later additions or removals once filtering has run.
                Mappings = tempMappings;
            }

            
        }

        /// <summary>
        /// Visualizes the mapping between the two ListBoxes.
        /// </summary>
        private void VisualizeMappings()
        {
            ValidateMappings();

            if (leftItems.Count() > 0)
            {
                int i = 0;

                mappingIndices.Clear();

                // Built from the already filtered Mappings, so a left item's colour indices match
                // the right items' i values below.
                Dictionary<string, List<int>> indicesForMapping = CalculateIndicesForValue();

                try
                {
                    foreach (var mapping in this.Mappings)
                    {
                        bool mappingPossible = true;
                        if (leftItems.Contains(mapping.Value))
                        {
                            // A left item mapped from several right items gets all their colour
                            // indices and is drawn as stacked bars.
                            if (indicesForMapping != null && indicesForMapping.ContainsKey(mapping.Value))
                                FillPanel(true, (StackPanel)leftBox.Items[leftItems.ToList().IndexOf(mapping.Value)], mapping.Value, indicesForMapping[mapping.Value], true, mapping.Key);
                        }
                        else
                        {
                            mappingPossible = false;
                        }

                        if (rightItems.Contains(mapping.Key))
                        {
                            // Each right item has exactly one mapping, so it gets the single
                            // colour index i.
                            FillPanel(true, (StackPanel)rightBox.Items[rightItems.ToList().IndexOf(mapping.Key)], mapping.Key, new List<int>() { i }, false, mapping.Value);
                        }
                        else
                        {
                            mappingPossible = false;
                        }

                        if (mappingPossible)
                        {
                            // Indexes are positions in the item lists, which match ListBox
                            // positions because GenerateItems adds one panel per item in the same
                            // order.
                            mappingIndices.Add(new ColumnMappingTuple(leftItems.ToList().IndexOf(mapping.Value), mapping.Value, rightItems.ToList().IndexOf(mapping.Key), mapping.Key));
                        }

                        i++;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Generates the actual item controls for the specified ListBox
        /// </summary>
        /// <param name="left">true if the left ListBox has to be updates, otherwise the right one is updated</param>
        private void GenerateItems(bool left)
        {
            ListBox box;
            // IEnumerable<string> is assigned here through covariance.
            IEnumerable<object> items;

            if (left)
            {
                box = leftBox;
                items = leftItems;
            }
            else
            {
                box = rightBox;
                items = rightItems;
            }
            // box may be null; the items are still walked and panels built, but nothing is added.
            if (box != null) box.Items.Clear();

            foreach (var item in items)
            {
                StackPanel newPanel = new StackPanel();
                newPanel.Orientation = Orientation.Horizontal;
                if (left)
                {
                    newPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                }

                try
                {
                    FillPanel(false, newPanel, item.ToString(), null, left, "");
                    if (box != null) box.Items.Add(newPanel);
                }
                catch (Exception)
                {
                }
            }
        }
        
        /// <summary>
        /// Fills the specified StackPanel with a textblock, and with ellipses or rectangles, depending on the value of useEllipse.
        /// </summary>
        /// <param name="isMapped">true if this item is mapped and has a color</param>
        /// <param name="pan">the stackpanel to fill</param>
        /// <param name="text">the item to represent</param>
        /// <param name="colorIndices">A List of indices that refer to the MappingColors resource. This lets you decide what color will be used for the items for mapping. For normal mapping one List item is needed, for bidirectional (m:n) mapping lists with one index are needed. Multiple items means, that multiple rectangles will be used.</param>
        /// <param name="isLeft">we need to know, we're in the left listbox</param>
        /// <param name="ToolTip">a string which hint will be displayed</param>
        private void FillPanel(bool isMapped, StackPanel pan, string text, List<int> colorIndices, bool isLeft, string ToolTip)
        {

            pan.Children.Clear();

           

            // Zero or one index draws a 14-unit circle; two or more draw stacked rectangles in a
            // 14x16 panel.
            if (colorIndices == null || colorIndices.Count <= 1)
            {
                Ellipse newColor = new Ellipse();
                newColor.Width = 14;
                newColor.Height = 14;

                if (colorIndices != null && colorIndices.Count == 1)
                {
                    if (isMapped)
                    {
                        // Indexes beyond the palette fall back to the first colour, so with 30
                        // colours the 31st mapping is drawn in the palette's first colour.
                        if (mappingColors.Count > colorIndices[0])
                        {
                            newColor.Fill = mappingColors[colorIndices[0]];
                        }
                        else
                        {
                            newColor.Fill = mappingColors[0];
                        }
                    }
                    else
                    {
                        newColor.Fill = System.Windows.Media.Brushes.Transparent;
                    }
                }
                else
                {
                    newColor.Fill = System.Windows.Media.Brushes.Transparent;
                }
                pan.Children.Add(newColor);
            }
            else
            {
                StackPanel rectanglePan = new StackPanel();
                rectanglePan.Orientation = Orientation.Vertical;
                rectanglePan.Width = 14;
                rectanglePan.Height = 16;

                int i = 0;
                foreach (int n in colorIndices)
                {
                    Rectangle newRectangle = new Rectangle();

                    // Integer division: with 3 colours each bar is 16 / 3 = 5 units high, so the
                    // stack may not fill the whole height.
                    newRectangle.Height = 16 / colorIndices.Count;

                    if (mappingColors.Count > n)
                    {
                        newRectangle.Fill = mappingColors[n];
                    }
                    else
                    {
                        newRectangle.Fill = mappingColors[0];
                    }

                    rectanglePan.Children.Add(newRectangle);

                    i++;
                }

                pan.Children.Add(rectanglePan);
            }

            TextBlock newText = new TextBlock();
            newText.Margin = new System.Windows.Thickness(2);
            newText.Text = text;

            pan.Children.Add(newText);

            // An empty string means unmapped and leaves the tooltip unset; GenerateItems always
            // passes "".
            if (ToolTip != "")
                pan.ToolTip = "verknüpft mit " + ToolTip;

        }

        /// <summary>
        /// Finds the mapping indices for each mapped column name
        /// </summary>
        /// <returns>A dictionary with the column names as keys and indices, where the color should be placed</returns>
        private Dictionary<string, List<int>> CalculateIndicesForValue()
        {


            

            Dictionary<string, List<int>> indicesForValue = new Dictionary<string, List<int>>();

            int i = 0;

            foreach (var map in this.Mappings)
            {

                // Groups the enumeration positions of the mappings by left value, e.g. {R1:L1,
                // R2:L2, R3:L1} gives L1 -> [0, 2], L2 -> [1].
                if (!indicesForValue.Keys.Contains(map.Value))
                {
                    indicesForValue.Add(map.Value, new List<int>() { i });
                }
                else
                {
                    indicesForValue[map.Value].Add(i);
                }

                i++;
            }

            return indicesForValue; 
        }

        /// <summary>
        /// Updates the items in one list. Use this method, if the foreign columns change
        /// </summary>
        /// <param name="left">true when the left listbox is to be updated, false for the right listbox</param>
        /// <param name="newItems">the new items for this listbox</param>
        public void UpdateItems(bool left, IEnumerable<string> newItems)
        {
            if (left)
            {
                leftItems = newItems;
            }
            else
            {
                rightItems = newItems;
            }

            // Both lists are regenerated, so a mapping that the new items drop loses its colour
            // and tooltip on the other side too; VisualizeMappings then refills the mapped panels.
            GenerateItems(true);
            GenerateItems(false);
            VisualizeMappings();
        }

        /// <summary>
        /// For visualization, this method selects mappings in the partnering list
        /// </summary>
        /// <param name="left">true when selectedIndex of the left ListBox has changed, otherwise false</param>
        public void VisualizeMappingOfSelectedItem(bool left)
        {
            try
            {
                if (left)
                {
                    rightBox.SelectedItems.Clear();

                    foreach (var mapping in mappingIndices.Where(i => i.LeftIndex == leftBox.SelectedIndex))
                    {
                        rightBox.SelectedItems.Add(rightBox.Items[mapping.RightIndex]);
                    }
                }
                else
                {
                    // First() throws InvalidOperationException when the selected right item has no
                    // mapping; that is caught below and the left selection is left as it is.
                    leftBox.SelectedIndex = mappingIndices.Where(i => i.RightIndex == rightBox.SelectedIndex).First().LeftIndex;
                }
            }
            catch (ArgumentNullException)
            {
            }
            catch (InvalidOperationException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        /// <summary>
        /// Removes the mapping for the selected item
        /// </summary>
        public void RemoveMapping()
        {
            //right is the boundColumns ListBox because it's the only item, when your bind columns. 

            try
            {
                // The tuple's RightValue is the dictionary key, since Mappings is keyed by the
                // right item.
                Mappings.Remove(mappingIndices.Where(i => i.RightIndex == rightBox.SelectedIndex).First().RightValue);
                mappingIndices.Remove(mappingIndices.Where(i => i.RightIndex == rightBox.SelectedIndex).First());

                GenerateItems(true);
                GenerateItems(false);

                VisualizeMappings();
                CheckCanBindOrUnbind();
                MappingsChanged();
            }
            catch (ArgumentNullException)
            {
            }
            catch (InvalidOperationException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }

        }

        /// <summary>
        /// Adds a mapping between the selcted items of both ListBoxes
        /// </summary>
        public void AddMapping()
        {

            // Dictionary.Add throws if the right item is already mapped; CheckCanBindOrUnbind
            // disables binding for mapped right items to prevent that.
            Mappings.Add(rightItems.ElementAt(rightBox.SelectedIndex), leftItems.ElementAt(leftBox.SelectedIndex));
            mappingIndices.Add(new ColumnMappingTuple(leftBox.SelectedIndex, leftItems.ElementAt(leftBox.SelectedIndex), rightBox.SelectedIndex, rightItems.ElementAt(rightBox.SelectedIndex)));

            GenerateItems(true);
            GenerateItems(false);

            VisualizeMappings();
            CheckCanBindOrUnbind();
            MappingsChanged();
        }

        /// <summary>
        /// Checks if the bind/unbind buttons have to be enabled or disabled
        /// </summary>
        public void CheckCanBindOrUnbind()
        {
            bool canBind = false, canUnBind = false;

            if (leftBox.SelectedIndex > -1 && rightBox.SelectedIndex > -1)
            {
                canBind = true;

                foreach (var mapping in mappingIndices)
                {
                    // A right item that is already mapped cannot be bound again, whichever left
                    // item is selected.
                    if (mapping.RightIndex == rightBox.SelectedIndex)
                    {
                        canBind = false;
                    }

                    if (mapping.LeftIndex == leftBox.SelectedIndex && mapping.RightIndex == rightBox.SelectedIndex)
                    {
                        canUnBind = true;
                    }
                }

                // Unbinding needs a single right selection, because RemoveMapping acts only on
                // SelectedIndex.
                if (rightBox.SelectedItems.Count > 1)
                {
                    canUnBind = false;
                }
            }


            CanBind(canBind);
            CanUnBind(canUnBind);

        }

        /// <summary>
        /// Fill the colors SolidBrush with values.
        /// </summary>
        private void FillColors()
        {
            // Colours repeat in the list, so different mappings can share a colour; the order sets
            // which mapping gets which colour.
            mappingColors.Add(Brushes.Blue);
            mappingColors.Add(Brushes.Orange);
            mappingColors.Add(Brushes.Green);
            mappingColors.Add(Brushes.Red);
            mappingColors.Add(Brushes.LightSteelBlue);
            mappingColors.Add(Brushes.Gray);
            mappingColors.Add(Brushes.Brown);
            mappingColors.Add(Brushes.HotPink);
            mappingColors.Add(Brushes.Orange);
            mappingColors.Add(Brushes.Firebrick);
            mappingColors.Add(Brushes.Blue);
            mappingColors.Add(Brushes.Salmon);
            mappingColors.Add(Brushes.HotPink);
            mappingColors.Add(Brushes.Orange);
            mappingColors.Add(Brushes.Green);
            mappingColors.Add(Brushes.LightSteelBlue);
            mappingColors.Add(Brushes.Gray);
            mappingColors.Add(Brushes.DarkRed);
            mappingColors.Add(Brushes.Brown);
            mappingColors.Add(Brushes.Firebrick);
            mappingColors.Add(Brushes.Blue);
            mappingColors.Add(Brushes.Salmon);
            mappingColors.Add(Brushes.HotPink);
            mappingColors.Add(Brushes.Orange);
            mappingColors.Add(Brushes.Green);
            mappingColors.Add(Brushes.LightSteelBlue);
            mappingColors.Add(Brushes.Gray);
            mappingColors.Add(Brushes.DarkRed);
            mappingColors.Add(Brushes.Brown);
            mappingColors.Add(Brushes.Firebrick);
        }



    }
}
