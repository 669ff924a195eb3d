using System.Collections.Generic;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Contracts.Presentable.Categories
{
    /// <summary>
    /// Specifies a category for an user setting.
    /// </summary>
    public enum CategoryType
    {
        /// <summary>
        /// Category keys. Order matters to code that relies on the underlying integer values, so
        /// new entries belong at the end.
        /// </summary>
        Allgemein,
        Inhalt_Refresh,
        SQL,
        Aussehen,
        Teilnehmer,
        Reihen,
        x_Achse,
        y_Achse,
        Chart,
        Other,
        Protection,
        Settings
    }

    /// <summary>
    /// Encapsulates the category names that are used by the AddIns.
    /// They are encapsulated to improve handling, because every add-in needs to call InitializeComponent in its constructor, which could renew these values.
    /// </summary>
    public class CategoryNames
    {
        /// <summary>
        /// Gives access to the names of the categories.
        /// </summary>
        /// <param name="type">The category type indexer for the value.</param>
        /// <returns>The value for the code index (used in UserSettingAttributes) and the displayed value.</returns>
        public CategoryName this[CategoryType type]
        {
            // Linear search; it returns the first match, or null when the type has no entry. Each
            // enum value has exactly one entry in names.
            get
            {
                foreach (var item in names)
                    if (item.CategoryType == type) return item;
                return null;
            }
        }

        /// <summary>
        /// Returns the CategoryType for the corresponding ui name.
        /// </summary>
        /// <param name="name">The ui name to maps to a CategoryType.</param>
        public CategoryType GetTypeForUiName(string name)
        {
            // Compares against the translated UI name, so the result depends on the current
            // language. An unknown name maps to Other.
            foreach (var item in names)
                if (item.UiName == name) return item.CategoryType;
            return CategoryType.Other;
        }

        /// <summary>
        /// Overwrites the displayed name only; InternalName keeps its fixed code value.
        /// </summary>
        public void SetUiName(CategoryType type, string newName)
        {
            this[type].UiName = newName;
        }

        /// <summary>
        /// The category list of all known categories.
        /// </summary>
        private List<CategoryName> names { get; set; }

        /// <summary>
        /// The third argument is a fixed internal code and does not always equal the enum name:
        /// x_Achse maps to "XAchse", Protection to "Schutz" and Settings to "Einstellungen". The
        /// list order differs from the enum order, which is harmless because lookups search by
        /// type.
        /// </summary>
        public CategoryNames(TranslationSupport ts, PresentableSection sec)
        {
            names = new List<CategoryName>
                        {
                            new CategoryName(CategoryType.Allgemein, ts.Get(sec.SectionName, sec.Keys.Categories.Allgemein), "Allgemein"),
                            new CategoryName(CategoryType.SQL, ts.Get(sec.SectionName, sec.Keys.Categories.SQL), "SQL"),
                            new CategoryName(CategoryType.Inhalt_Refresh, ts.Get(sec.SectionName, sec.Keys.Categories.Inhalt_Refresh), "Inhalt_Refresh"),
                            new CategoryName(CategoryType.Aussehen, ts.Get(sec.SectionName, sec.Keys.Categories.Aussehen), "Aussehen"),
                            new CategoryName(CategoryType.Reihen, ts.Get(sec.SectionName, sec.Keys.Categories.Reihen), "Reihen"),
                            new CategoryName(CategoryType.Teilnehmer, ts.Get(sec.SectionName, sec.Keys.Categories.Teilnehmer), "Teilnehmer"),
                            new CategoryName(CategoryType.x_Achse, ts.Get(sec.SectionName, sec.Keys.Categories.x_Achse), "XAchse"),
                            new CategoryName(CategoryType.y_Achse, ts.Get(sec.SectionName, sec.Keys.Categories.y_Achse), "YAchse"),
                            new CategoryName(CategoryType.Chart, ts.Get(sec.SectionName, sec.Keys.Categories.Chart), "Chart"),
                            new CategoryName(CategoryType.Other, ts.Get(sec.SectionName, sec.Keys.Categories.Other), "Other"),
                            new CategoryName(CategoryType.Protection, ts.Get(sec.SectionName, sec.Keys.Categories.Protection), "Schutz"),
                            new CategoryName(CategoryType.Settings, ts.Get(sec.SectionName, sec.Keys.Categories.Einstellungen), "Einstellungen")
                        };
        }
    }
}
