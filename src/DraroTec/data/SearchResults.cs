/*
 * Holds the search hits in four lists, one per kind of target. A list is created only when its
 * target was chosen. A null list therefore means that kind was not searched, while an empty list
 * means it was searched with no hits.
 */
using System.Collections.Generic;

namespace info.valdarix.DraroTec.data
{
    public class SearchResults
    {
        private List<SearchResultData> resultsSheet;
        public List<SearchResultData> ResultsSheet
        {
            get { return resultsSheet; }
            set { resultsSheet = value; }
        }
        private List<SearchResultData> resultsCell;
        public List<SearchResultData> ResultsCell
        {
            get { return resultsCell; }
            set { resultsCell = value; }
        }
        private List<SearchResultData> resultsText;
        public List<SearchResultData> ResultsText
        {
            get { return resultsText; }
            set { resultsText = value; }
        }
        private List<SearchResultData> resultsShape;
        public List<SearchResultData> ResultsShape
        {
            get { return resultsShape; }
            set { resultsShape = value; }
        }

        //
        // コンストラクタ
        //
        public SearchResults()
        {
            // With this constructor, every list stays null until a caller assigns one.
            this.ResultsSheet = null;
            this.ResultsCell = null;
            this.ResultsText = null;
            this.ResultsShape = null;
        }
        //
        // コンストラクタ
        //
        public SearchResults(SearchOpt searchOpt)
        {
            // All four lists start as null, so any target that is not set below keeps null.
            this.ResultsSheet = null;
            this.ResultsCell = null;
            this.ResultsText = null;
            this.ResultsShape = null;
            // For example, a target with only text set leaves ResultsText as an empty list and the
            // other three null. SearchWord adds shape hits only when IsShape is set, so it never
            // adds to a null list.
            if (searchOpt.Target.IsSheet == true)
            {
                this.ResultsSheet = new List<SearchResultData>();
            }
            if (searchOpt.Target.IsCell == true)
            {
                this.ResultsCell = new List<SearchResultData>();
            }
            if (searchOpt.Target.IsText == true)
            {
                this.ResultsText = new List<SearchResultData>();
            }
            if (searchOpt.Target.IsShape == true)
            {
                this.ResultsShape = new List<SearchResultData>();
            }
        }
    }
}
