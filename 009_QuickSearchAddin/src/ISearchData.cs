/*
 * Defines the shape every quick search result shares (captions, descriptions, enablement hint,
 * icon, keywords); SearchDataCategory records which source an entry came from.
 */
using System;
using System.Collections.Generic;

namespace QuickSearchAddin
{
    public enum SearchDataCategory
    {
        Ribbon,
        Backstage,
        Applications,
        Marketplace
    }

    public interface ISearchData : IDisposable
    {
        string Caption { get; set; }
        string Category { get; set; }
        string Description { get; set; }
        string AdditionalSearchText { get; set; }
        bool Enabled { get; set; }
        string HowToEnable { get; set; }
        Uri Icon { get; set; }
        List<string> Keywords { get; set; }
    }
}
