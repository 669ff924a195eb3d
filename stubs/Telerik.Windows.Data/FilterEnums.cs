// Stand-in for Telerik UI for WPF's filter enums; board files store these member names, so they must not change.
namespace Telerik.Windows.Data
{
    public enum FilterOperator
    {
        IsLessThan, IsLessThanOrEqualTo, IsEqualTo, IsNotEqualTo, IsGreaterThanOrEqualTo, IsGreaterThan,
        StartsWith, EndsWith, Contains, DoesNotContain, IsContainedIn, IsNotContainedIn,
        IsNull, IsNotNull, IsEmpty, IsNotEmpty
    }

    public enum FilterCompositionLogicalOperator
    {
        And, Or
    }
}
