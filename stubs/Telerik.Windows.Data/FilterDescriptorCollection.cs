// Stand-in for Telerik UI for WPF's filter descriptor collections (plain and composite).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;

namespace Telerik.Windows.Data
{
    public class FilterDescriptorCollection : Collection<IFilterDescriptor>
    {
        public void AddRange(IEnumerable<IFilterDescriptor> descriptors)
        {
            // Copied first, so adding a collection to itself does not loop.
            foreach (IFilterDescriptor descriptor in descriptors.ToList())
                Add(descriptor);
        }
    }

    /// <summary>A list of descriptors that is itself one descriptor: its children joined by LogicalOperator.</summary>
    public class CompositeFilterDescriptorCollection : FilterDescriptorCollection, ICompositeFilterDescriptor
    {
        public FilterCompositionLogicalOperator LogicalOperator { get; set; }

        public FilterDescriptorCollection FilterDescriptors { get { return this; } }

        /// <summary>
        /// Children that give a constant (nothing to test) and null children are left out; nested
        /// collections recurse. With no child left the result is the constant true.
        /// </summary>
        public Expression CreateFilterExpression(Expression instance)
        {
            Expression result = null;
            foreach (IFilterDescriptor descriptor in this)
            {
                Expression child = descriptor == null ? null : descriptor.CreateFilterExpression(instance);
                if (child == null || child is ConstantExpression)
                    continue;
                if (result == null)
                    result = child;
                else if (LogicalOperator == FilterCompositionLogicalOperator.And)
                    result = Expression.AndAlso(result, child);
                else
                    result = Expression.OrElse(result, child);
            }
            return result ?? Expression.Constant(true);
        }
    }
}
