/*
 * Bundles a CategoryType with the strings UiName and InternalName; only the constructor sets the
 * type, while both names stay publicly settable.
 */
namespace VELLENO.Dashboard.Contracts.Presentable.Categories
{
    public class CategoryName
    {
        public CategoryType CategoryType { get; private set; }
        public string UiName { get; set; }
        public string InternalName { get; set; }

        public CategoryName(CategoryType type, string uiName, string internalName)
        {
            this.CategoryType = type;
            this.UiName = uiName;
            this.InternalName = internalName;
        }
    }
}
