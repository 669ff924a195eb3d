// Stand-in for Telerik UI for WPF's filter descriptor interfaces.
using System.Linq.Expressions;

namespace Telerik.Windows.Data
{
    public interface IFilterDescriptor
    {
        /// <summary>A boolean expression over <paramref name="instance"/>; a ConstantExpression when there is nothing to test.</summary>
        Expression CreateFilterExpression(Expression instance);
    }

    public interface ICompositeFilterDescriptor : IFilterDescriptor
    {
        FilterCompositionLogicalOperator LogicalOperator { get; set; }
        FilterDescriptorCollection FilterDescriptors { get; }
    }
}
