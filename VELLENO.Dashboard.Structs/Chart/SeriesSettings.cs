using System.Collections.Generic;

namespace VELLENO.Dashboard.Structs.Chart
{
    /// <summary>
    /// Series options for a chart, together with a copy of the series list that can be taken and
    /// restored.
    /// </summary>
    public class SeriesSettings
    {
        private bool allowMultipleSeries;
        /// <summary>
        /// Erlaubt das mehrere Reihen konfiguriert werden (Buttons zum Hinzufügen/Löschen)
        /// </summary>
        public bool AllowMultipleSeries
        {
            get
            {
                return allowMultipleSeries;
            }
            set
            {
                allowMultipleSeries = value;
            }
        }

        private int numSeriesMax;
        /// <summary>
        /// Max Reihen
        /// </summary>
        public int NumSeriesMax
        {
            get
            {
                return numSeriesMax;
            }
            set
            {
                numSeriesMax = value;
            }
        }

        private int numExistingSeries;
        /// <summary>
        /// Anzahl vorhandener Reihen; the settings UI keeps it equal to SeriesList.Count
        /// </summary>
        public int NumExistingSeries
        {
            get
            {
                return numExistingSeries;
            }
            set
            {
                numExistingSeries = value;
            }
        }

        private List<SeriesSingleSettings> seriesList;
        /// <summary>
        /// Die Einstellungen jeder einzelnen Reihe, in Anzeigereihenfolge
        /// </summary>
        public List<SeriesSingleSettings> SeriesList
        {
            get
            {
                return seriesList;
            }
            set
            {
                seriesList = value;
            }
        }

        private List<string> chartInfoColumns;
        /// <summary>
        /// Liste der Chart-Informationen (z.B. Werte, Labels), auf die Datenspalten gemappt werden
        /// können
        /// </summary>
        public List<string> ChartInfoColumns
        {
            get
            {
                return chartInfoColumns;
            }
            set
            {
                chartInfoColumns = value;
            }
        }

        /// <summary>
        /// Holds only the entries, not copies of them: later changes to a SeriesSingleSettings
        /// object appear in the snapshot as well.
        /// </summary>
        private List<SeriesSingleSettings> seriesListCopy = new List<SeriesSingleSettings>();
        /// <summary>
        /// Kopiert die aktuell eingestellten Reihen als Fallback für DataBinding
        /// </summary>
        public void TakeSnapshot()
        {
            // Clearing first means each snapshot replaces the previous one instead of adding to
            // it.
            seriesListCopy.Clear();
            // Throws if SeriesList has been set to null.
            seriesListCopy.AddRange(this.SeriesList);
        }

        /// <summary>
        /// Multiple series are allowed; the series list and the info column list start empty,
        /// not null.
        /// </summary>
        public SeriesSettings()
        {
            AllowMultipleSeries = true;
            SeriesList = new List<SeriesSingleSettings>();
            ChartInfoColumns = new List<string>();
        }

        /// <summary>
        /// Läd die Fallback Einstellungen für die Reihen zurück
        /// </summary>
        public void ReloadSnapshot()
        {
            // Refills the same list object rather than assigning a new one, so anything holding
            // SeriesList keeps its reference. Before any TakeSnapshot this empties the series.
            SeriesList.Clear();
            SeriesList.AddRange(seriesListCopy);
        }
    }
}
