/*
 * Checks that the bar add-in's settings keys hold nine different chart-type labels in each of the
 * English and German cultures.
 */
using System.Linq;
using VELLENO.Dashboard.Addin.Bar.Localization;
using Xunit;

namespace VELLENO.Dashboard.Tests
{
    public class AddinTests
    {
        [Fact]
        public void BarChartTypes_HaveNineDistinctLabels_InBothCultures()
        {
            var keys = new AddinSettingsFieldsKeys();
            foreach (string culture in new[] { "en_GB", "de_DE" })
            {
                // Only keys containing "DefinitionListEntry" are counted, and Distinct makes two
                // entries that share a label count once, so a duplicated label fails the test.
                var labels = keys.GetKeys(culture).Where(k => k.Key.Contains("DefinitionListEntry")).Select(k => k.Value);
                Assert.Equal(9, labels.Distinct().Count());
            }
        }
    }
}
