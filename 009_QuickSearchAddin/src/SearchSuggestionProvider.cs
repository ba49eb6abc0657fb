/*
 * Supplies autocomplete suggestions by matching the typed text case-insensitively as a substring
 * against the static lists in SearchDataFactory. Ribbon and backstage commands match on any
 * keyword. Applications match on caption or description, and marketplace entries also match
 * AdditionalSearchText when the Search_Marketplace setting is on. Results are concatenated in a
 * fixed group order with per-group limits.
 */
using System;
using System.Collections;
using System.Linq;
using AutoCompleteTextBox.Editors;
using System.Collections.Generic;

namespace QuickSearchAddin
{
    public class SearchSuggestionProvider : ISuggestionProvider
    {
        #region ISuggestionProvider Members

        public IEnumerable GetSuggestions(string filter)
        {
            // A blank or whitespace filter yields null rather than every entry.
            if (string.IsNullOrWhiteSpace(filter))
            {
                return null;
            }

            try
            {
                // Upper-casing both sides makes "pas" match "Paste". Null keywords are skipped.
                // The filter is trimmed, so leading or trailing spaces do not block a match.
                var appSuggestions = from cmd in SearchDataFactory.RibbonCommands
                                     where cmd.Keywords.Any(ph => ph != null && ph.ToUpperInvariant().Contains(filter.Trim().ToUpperInvariant()))
                                     select cmd;

                var backsageSuggestions = from cmd in SearchDataFactory.BackstageCommands
                                          where cmd.Keywords.Any(ph => ph != null && ph.ToUpperInvariant().Contains(filter.Trim().ToUpperInvariant()))
                                          select cmd;

                var mbAppSuggestions = from cmd in SearchDataFactory.MbApplications
                                       where cmd.Caption.ToUpperInvariant().Contains(filter.Trim().ToUpperInvariant()) || cmd.Description.ToUpperInvariant().Contains(filter.Trim().ToUpperInvariant())
                                       select cmd;

                // All matching ribbon commands are kept. Backstage and application matches are
                // capped at five each, and marketplace matches at twenty-five. These PLINQ queries
                // are not ordered, so which items fill a cap and their order need not follow the
                // source lists.
                var appResults = appSuggestions.AsParallel();
                var backstageResults = backsageSuggestions.AsParallel().Take(5);
                var mbAppResults = mbAppSuggestions.AsParallel().Take(5);

                // Group order in the result is ribbon, then backstage, then applications, then
                // marketplace.
                var finalList = appResults.ToList();
                finalList.AddRange(backstageResults);
                finalList.AddRange(mbAppResults);

                if (Settings.Default.Search_Marketplace)
                {
                    var marketplaceSuggestions = from cmd in SearchDataFactory.MarketplaceSearchData
                                                where cmd.Caption.ToUpperInvariant().Contains(filter.Trim().ToUpperInvariant())
                                                || cmd.Description.ToUpperInvariant().Contains(filter.Trim().ToUpperInvariant())
                                                || cmd.AdditionalSearchText != null && cmd.AdditionalSearchText.ToUpperInvariant().Contains(filter.Trim().ToUpperInvariant())
                                                select cmd;

                    var marketplaceResults = marketplaceSuggestions.AsParallel().Take(25); //We can return only 25 marketplace results
                    finalList.AddRange(marketplaceResults);
                }
                return finalList;
            }
            catch
            {
                // Any exception, such as a null Caption or Description on an application or
                // marketplace entry, makes the whole call return null rather than partial results.
                return null;
            }
        }
        #endregion
    }

}
